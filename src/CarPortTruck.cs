using UnityEngine;

public class FoodTruckinfo
{
    public int grade;
}

/// <summary>
/// 푸드트럭 표시 (월드맵 캐릭터, 차고).
/// </summary>
public class CarPortTruck : MonoBehaviour
{
    public UISprite m_sprIcon;
    public Animator m_Animator;

    // 등급에 맞는 트럭 그림
    public void SetInfo(FoodTruckinfo info)
    {
        m_sprIcon.spriteName = "truck" + info.grade;
    }

    public void MoveTruck()
    {
        m_Animator.SetTrigger("Move");
    }

    public void IdleTruck()
    {
        m_Animator.SetTrigger("Idle");
    }
}
