using UnityEngine;

/// <summary>
/// 제어점을 잇는 경로 (직선 구간). 위치는 길이 기준 0~1 로 고른다.
/// controlPoints 는 이 transform 의 로컬 좌표이고 z == 0 이면 정거장이다.
/// </summary>
public class MotionPath : MonoBehaviour
{
    public Vector3[] controlPoints;
    public int[] stageindex;

    // z 는 정거장 표시일 뿐이라 평면 위 점으로 쓴다
    Vector3 Point(int i)
    {
        return new Vector3(controlPoints[i].x, controlPoints[i].y, 0);
    }

    float LengthTo(int pointIndex)
    {
        float len = 0;
        for (int i = 0; i < pointIndex; i++)
            len += Vector3.Distance(Point(i), Point(i + 1));
        return len;
    }

    // t 가 놓인 구간 번호와 구간 안의 비율
    int Segment(float t, out float f)
    {
        float target = Mathf.Clamp(t, 0f, 1f) * LengthTo(controlPoints.Length - 1);
        int i = 0;
        float len = 0;
        while (i < controlPoints.Length - 2 && len + Vector3.Distance(Point(i), Point(i + 1)) < target)
        {
            len += Vector3.Distance(Point(i), Point(i + 1));
            i++;
        }
        f = (target - len) / Vector3.Distance(Point(i), Point(i + 1));
        return i;
    }

    public float GetNormalizedUV(int pointIndex)
    {
        return LengthTo(pointIndex) / LengthTo(controlPoints.Length - 1);
    }

    public Vector3 PointOnNormalizedPath(float t)
    {
        float f;
        int i = Segment(t, out f);
        return transform.TransformPoint(Vector3.Lerp(Point(i), Point(i + 1), f));
    }

    // 트럭용 (같은 경로)
    public float GetNormalizedUVTruck(int pointIndex)
    {
        return GetNormalizedUV(pointIndex);
    }

    public Vector3 PointOnNormalizedPathTruck(float t)
    {
        return PointOnNormalizedPath(t);
    }
}
