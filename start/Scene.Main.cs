using UnityEngine;

/// <summary>
/// The main screen (loading bar, touch-to-start button) and the sign-in and ads managers.
/// </summary>
public static partial class Scene
{
    static void BuildMain()
    {
        Managers.AddComponent<GPGS_Manager>();
        Managers.AddComponent<AdMob_Manager>();

        UI_Main main = NewChild<UI_Main>("UI_Main", UIRoot);
        main.m_GameState = GAMESTATE.Main;
        main.m_LoadingBar = NewChild<UISprite>("LoadingBar", main.gameObject);
        main.m_LoadingBar.gameObject.SetActive(false);
        main.m_BtnTouchStart = NewChild<UIButton>("BtnTouchStart", main.gameObject);
        main.m_BtnTouchStart.gameObject.SetActive(false);
        MainRoot = main;
    }
}
