using UnityEngine;

/// <summary>
/// A line piece's beam, turned to its line and handed back to the pool after its time.
/// The colour would tint the art; the beam here has none, so it is not used.
/// </summary>
public class LineEffect : BaseRestore
{
    const float LineTime = 0.5f;

    public void LineXEffect(Vector3 pos, ColorType color)
    {
        Show(pos, 0f, LineTime);
    }

    public void LineYEffect(Vector3 pos, ColorType color)
    {
        Show(pos, 90f, LineTime);
    }

    public void LineCEffect(Vector3 pos, ColorType color)
    {
        LineCEffect(pos, color, false);
    }

    /// <summary> bonus: the bonus-time cross, drawn the same </summary>
    public void LineCEffect(Vector3 pos, ColorType color, bool bonus)
    {
        Show(pos, 45f, LineTime);
    }

    /// <summary> The first charge of a bomb combination, lasting until its first shot </summary>
    public void CombineBrust_Sprite1(Vector3 pos, ColorType color, bool cross)
    {
        Show(pos, cross ? 45f : 0f, 1.04f);
    }

    /// <summary> The second charge, lasting until the second shot </summary>
    public void CombineBrust_Sprite2(Vector3 pos, ColorType color, bool cross)
    {
        Show(pos, cross ? 45f : 0f, 1.15f);
    }

    public void LineShotBigEffect(Vector3 pos, ColorType color, LineType type)
    {
        float angle = 0f;
        switch (type)
        {
            case LineType.LineY:
                angle = 90f;
                break;
            case LineType.CrossLT:
                angle = 135f;
                break;
            case LineType.CrossRT:
                angle = 45f;
                break;
        }
        Show(pos, angle, LineTime);
    }

    void Show(Vector3 pos, float angle, float time)
    {
        transform.position = pos;
        transform.rotation = Quaternion.Euler(0f, 0f, angle);
        SetRestoreTime(time);
    }
}
