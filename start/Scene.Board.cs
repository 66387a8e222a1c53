using UnityEngine;

public static partial class Scene
{
    /// <summary>
    /// The ThreeMatch screen root, and apart from it the board's managers, which stay active
    /// whatever screen shows. MatchManager's cells are made by StartGame as its children.
    /// </summary>
    static void BuildBoard()
    {
        ThreeMatchRoot = NewChild<UI_Base>("UI_ThreeMatch", UIRoot);
        ThreeMatchRoot.m_GameState = GAMESTATE.ThreeMatch;

        GameObject match = new GameObject("ThreeMatch");
        NewChild<ObjectPool>("ObjectPool", match);
        NewChild<MatchManager>("MatchManager", match);
        EffectManager effect = NewChild<EffectManager>("EffectManager", match);
        NewChild<AbilityManager>("AbilityManager", match);

        // Effect templates: inactive objects under EffectManager, cloned by the pool.
        effect.m_LineEffect = Template<LineEffect>("LineEffect", effect.gameObject);
        effect.m_RainbowEffect = Template<RainbowEffect>("RainbowEffect", effect.gameObject);
        effect.m_SignEffect = Template<BaseRestore>("SignEffect", effect.gameObject).gameObject;
        effect.m_BombEffect = AnimatorTemplate("BombEffect", effect.gameObject);
        effect.m_BombBigEffect = AnimatorTemplate("BombBigEffect", effect.gameObject);
        effect.m_CashItemEffect = AnimatorTemplate("CashItemEffect", effect.gameObject);
        effect.m_BigShotEffect = TimedTemplate("BigShotEffect", effect.gameObject, 1f);
        effect.m_ItemChangeEffect = TimedTemplate("ItemChangeEffect", effect.gameObject, 0.5f);
        effect.m_SmokeEffect = TimedTemplate("SmokeEffect", effect.gameObject, 1f);
    }

    static T Template<T>(string name, GameObject parent) where T : Component
    {
        T t = NewChild<T>(name, parent);
        t.gameObject.SetActive(false);
        return t;
    }

    /// <summary> Goes back when its animation's clip has played </summary>
    static GameObject AnimatorTemplate(string name, GameObject parent)
    {
        GameObject go = Template<Animator>(name, parent).gameObject;
        go.AddComponent<AnimatorRestore>();
        return go;
    }

    /// <summary> Goes back after time seconds </summary>
    static GameObject TimedTemplate(string name, GameObject parent, float time)
    {
        EffectRestore restore = Template<EffectRestore>(name, parent);
        restore.RestoreTime = time;
        return restore.gameObject;
    }
}
