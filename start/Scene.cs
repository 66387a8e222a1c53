using UnityEngine;

/// <summary>
/// Builds in code the scene that Unity would load. The tests build the same scene through it.
/// </summary>
public static partial class Scene
{
    public static Camera WorldCamera;
    public static Camera UICamera;
    public static Camera MatchCamera;
    /// <summary> NGUI's root: every screen hangs below it, scaled as the root scales UI units. </summary>
    public static GameObject UIRoot;
    public static GameObject Managers;
    public static GameObject WorldMap;
    public static UI_Base MainRoot;
    public static UI_Base WorldMapRoot;
    public static UI_Base ThreeMatchRoot;
    public static UI_Base CarPortRoot;
    public static GameManager Game;

    public static void Build(string serverUrl)
    {
        EngineLoop.Reset();
        EngineLoop.BeginLoad();

        UIRoot = new GameObject("UIRoot");
        UIRoot.transform.localScale = Vector3.one * (2f / 1280f);
        WorldCamera = NewChild<Camera>("WorldCamera", UIRoot);
        UICamera = NewChild<Camera>("UICamera", UIRoot);
        MatchCamera = NewChild<Camera>("MatchCamera", null);
        Managers = new GameObject("Managers");
        Game = Managers.AddComponent<GameManager>();

        BuildNetwork(serverUrl);
        BuildMain();
        BuildWorldMap();
        BuildBoard();

        Game.WorldCamera = WorldCamera;
        Game.UICamera = UICamera;
        Game.MatchCamera = MatchCamera;
        Game.m_WorldMap = WorldMap;
        Game.m_UIRootInfo.Add(MainRoot);
        Game.m_UIRootInfo.Add(WorldMapRoot);
        Game.m_UIRootInfo.Add(ThreeMatchRoot);
        Game.m_UIRootInfo.Add(CarPortRoot);

        EngineLoop.EndLoad();
    }

    /// <summary> A new object under parent (null: the scene's top) holding a component of type T. </summary>
    public static T NewChild<T>(string name, GameObject parent) where T : Component
    {
        GameObject go = new GameObject(name);
        if (parent != null)
            go.transform.parent = parent.transform;
        return go.AddComponent<T>();
    }
}
