using UnityEngine;

/// <summary>
/// 로딩 표시. 종류마다 표시할 오브젝트가 있다.
/// </summary>
public class Loading : MonoBehaviour
{
    public static Loading Instance;

    // LoadingType 순서
    public GameObject[] m_objType;

    void Awake()
    {
        Instance = this;
    }

    public void SetShow(bool show, LoadingType type)
    {
        m_objType[(int)type].SetActive(show);
    }
}
