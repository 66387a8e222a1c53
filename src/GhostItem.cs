using UnityEngine;

/// <summary>
/// The endless mode's ghost: Ability_Ghost shows its burst picture and plays its animation.
/// </summary>
public class GhostItem : Item
{
    public Sprite m_BrustSprite;
    Animator m_Animator;

    void Awake()
    {
        m_Animator = gameObject.AddComponent<Animator>();
    }

    public void SetBrustSprite()
    {
        m_SpriteRender.sprite = m_BrustSprite;
    }

    public void Animation_play()
    {
        m_Animator.Play("Brust");
    }
}
