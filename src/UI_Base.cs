using UnityEngine;

/// <summary>
/// 화면 UI 루트. GameManager.SetGameState 가 m_GameState 로 골라 켜고 끈다.
/// </summary>
public class UI_Base : MonoBehaviour
{
    public GAMESTATE m_GameState;

    /// <summary> 이 화면이 현재 화면이 될 때 </summary>
    public virtual void StartUI()
    {
    }

    /// <summary> 다른 화면으로 넘어갈 때 </summary>
    public virtual void EndUI()
    {
    }
}
