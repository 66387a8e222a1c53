using UnityEngine;

/// <summary>
/// A bolt from one piece to another: placed on the first, turned toward the second and stretched
/// over the distance, then handed back to the pool.
/// </summary>
public class RainbowEffect : BaseRestore
{
    /// <summary> Shown for 1 s, the time a rainbow's targets wait before they burst </summary>
    public void SetInfo(GameObject from, GameObject to, float distance, float z)
    {
        SetInfo(from, to, distance, 1f, z);
    }

    /// <summary> delay: seconds the bolt shows before it goes back to the pool </summary>
    public void SetInfo(GameObject from, GameObject to, float distance, float delay, float z)
    {
        Vector3 start = from.transform.position;
        Vector3 dir = to.transform.position - start;
        transform.position = new Vector3(start.x, start.y, z);
        transform.rotation = Quaternion.Euler(0f, 0f, Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg);
        transform.localScale = new Vector3(distance, 1f, 1f);
        SetRestoreTime(delay);
    }
}
