/*
 * On each enable, shows the sprite from m_ListBG at the stage manager's current part index.
 */
using System.Collections.Generic;
using UnityEngine;

// 배경.
public class Background : MonoBehaviour
{
    public List<Sprite> m_ListBG;
    public SpriteRenderer m_Renderer;

    private void Awake()
    {
        m_Renderer = GetComponent<SpriteRenderer>();
    }

    private void OnEnable()
    {
        int _index = StageItemManager.Instance.nowPart;
        // nowPart must be a valid index into m_ListBG, or this lookup throws.
        m_Renderer.sprite = m_ListBG[_index];
    }
}
