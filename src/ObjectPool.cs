using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the clones of each effect template; a restored clone waits inactive for the next Get.
/// </summary>
public class ObjectPool : MonoBehaviour
{
    public static ObjectPool Instance;

    Dictionary<GameObject, List<GameObject>> m_Pool = new Dictionary<GameObject, List<GameObject>>();

    void Awake()
    {
        Instance = this;
    }

    /// <summary> A free clone of prefab (a new one when all are in use), made active </summary>
    public GameObject Get(GameObject prefab)
    {
        List<GameObject> list;
        if (!m_Pool.TryGetValue(prefab, out list))
        {
            list = new List<GameObject>();
            m_Pool.Add(prefab, list);
        }
        GameObject go = null;
        for (int i = 0; i < list.Count && go == null; i++)
        {
            if (!list[i].activeSelf)
                go = list[i];
        }
        if (go == null)
        {
            go = Instantiate(prefab, transform);
            list.Add(go);
        }
        go.SetActive(true);
        return go;
    }

    public void Restore(GameObject go)
    {
        go.SetActive(false);
    }
}
