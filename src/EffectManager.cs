using UnityEngine;

/// <summary>
/// Shows the board's effects: clones of inactive templates from ObjectPool, each going back by its
/// own restore (EffectRestore, AnimatorRestore or a BaseRestore timed here).
/// </summary>
public class EffectManager : MonoBehaviour
{
    public static EffectManager Instance;

    public LineEffect m_LineEffect;
    public RainbowEffect m_RainbowEffect;
    /// <summary> BaseRestore: the glint, timed by SignEffect </summary>
    public GameObject m_SignEffect;
    public GameObject m_BombEffect;
    public GameObject m_BombBigEffect;
    public GameObject m_BigShotEffect;
    public GameObject m_ItemChangeEffect;
    public GameObject m_CashItemEffect;
    public GameObject m_SmokeEffect;

    void Awake()
    {
        Instance = this;
    }

    public LineEffect GetLineEffect()
    {
        return ObjectPool.Instance.Get(m_LineEffect.gameObject).GetComponent<LineEffect>();
    }

    public RainbowEffect GetRainbowEffect()
    {
        return ObjectPool.Instance.Get(m_RainbowEffect.gameObject).GetComponent<RainbowEffect>();
    }

    /// <summary> A glint over the piece's picture for the given seconds </summary>
    public void SignEffect(SpriteRenderer render, float time)
    {
        Show(m_SignEffect, render.transform.position).GetComponent<BaseRestore>().SetRestoreTime(time);
    }

    public void BombEffect(Vector3 pos)
    {
        Show(m_BombEffect, pos);
    }

    public void BombBigEffect(Vector3 pos)
    {
        Show(m_BombBigEffect, pos);
    }

    public void BigShotEffect(Vector3 pos)
    {
        Show(m_BigShotEffect, pos);
    }

    public void ItemChangeEffect(Vector3 pos)
    {
        Show(m_ItemChangeEffect, pos);
    }

    public void CashItemEffect(Vector3 pos)
    {
        Show(m_CashItemEffect, pos);
    }

    public void SmokeEffect(Vector3 pos)
    {
        Show(m_SmokeEffect, pos);
    }

    GameObject Show(GameObject prefab, Vector3 pos)
    {
        GameObject go = ObjectPool.Instance.Get(prefab);
        go.transform.position = pos;
        return go;
    }
}
