using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The world map: two parts with a path each, the truck, the stage-button template, the map's
/// UI root, the CarPort root, the popups and the loading mark.
/// </summary>
public static partial class Scene
{
    /// <summary> Distance in UI units between two stops of a path. </summary>
    const float StopGap = 300f;

    static void BuildWorldMap()
    {
        // The map sits at UIRoot's origin with scale 1, so its children's local positions are in
        // the same units as the WorldCamera's. StageItemManager goes first: Background reads it.
        WorldMap = new GameObject("WorldMap");
        WorldMap.transform.parent = UIRoot.transform;
        StageItemManager sim = WorldMap.AddComponent<StageItemManager>();
        sim.worldmap = WorldMap;

        // Part 0 stops: x -150 / 250 in turn, y -500 .. 1000; its last stop (250, 1000) is part
        // 1's stop 0. Part 1 stands at y 1000: stops y 1000 .. 2500 on the map.
        GameObject part0 = NewPart("Part0", 0f);
        GameObject part1 = NewPart("Part1", 1000f);
        sim.part = new GameObject[] { part0, part1 };
        sim.motionPath = new MotionPath[] { NewPath(part0, "Path0", -150f, 250f, -500f), NewPath(part1, "Path1", 250f, -150f, 0f) };

        CarPortTruck truck = NewChild<CarPortTruck>("Character", WorldMap);
        truck.m_Animator = truck.gameObject.AddComponent<Animator>();
        truck.m_sprIcon = NewChild<UISprite>("TruckIcon", truck.gameObject);
        sim.Character = truck.gameObject;

        sim.arrivedeffect = NewChild<ParticleSystem>("ArrivedEffect", WorldMap);
        sim.StageItem = NewStageItemTemplate();

        Background bg = NewChild<SpriteRenderer>("Background", WorldMap).gameObject.AddComponent<Background>();
        bg.m_ListBG = new List<Sprite>();
        for (int i = 0; i < 2; i++)
        {
            Sprite sprite = new Sprite();
            sprite.name = "worldmap_bg" + i;
            bg.m_ListBG.Add(sprite);
        }

        // The world map's UI root with gold, stars and the truck-position button.
        UI_WorldMap map = NewChild<UI_WorldMap>("UI_WorldMap", UIRoot);
        map.m_GameState = GAMESTATE.WorldMap;
        map.m_lbGold = NewChild<UILabel>("WorldMapGold", map.gameObject);
        map.m_lbStar = NewChild<UILabel>("WorldMapStar", map.gameObject);
        WorldMapUI ui = NewChild<WorldMapUI>("WorldMapUI", map.gameObject);
        ui.mytruckpostion = NewChild<UIButton>("BtnMyTruckPosition", ui.gameObject);
        ui.mytruckpostion.gameObject.SetActive(false);
        WorldMapRoot = map;

        CarPortManager carport = NewChild<CarPortManager>("UI_CarPort", UIRoot);
        carport.m_GameState = GAMESTATE.CarPort;
        carport.m_Truck = NewChild<CarPortTruck>("CarPortTruck", carport.gameObject);
        carport.m_Truck.m_sprIcon = NewChild<UISprite>("CarPortTruckIcon", carport.m_Truck.gameObject);
        carport.gameObject.SetActive(false);
        CarPortRoot = carport;

        // Popups: [1] option, [11] not enough stars, [33] notice; the other slots stay empty.
        Popup_Manager popups = NewChild<Popup_Manager>("Popup_Manager", UIRoot);
        for (int i = 0; i < 34; i++)
            popups.popup_list.Add(null);
        OptionPop option = NewChild<OptionPop>("PopupOption", popups.gameObject);
        option.lb_InputField = NewChild<UILabel>("PopupOptionInput", option.gameObject);
        popups.popup_list[1] = option.gameObject;
        popups.popup_list[11] = NewChild<Parent_Pop>("PopupNotEnoughStar", popups.gameObject).gameObject;
        NoticePop notice = NewChild<NoticePop>("PopupNotice", popups.gameObject);
        notice.lb_Notice = NewChild<UILabel>("PopupNoticeText", notice.gameObject);
        popups.popup_list[33] = notice.gameObject;
        option.gameObject.SetActive(false);
        popups.popup_list[11].SetActive(false);
        notice.gameObject.SetActive(false);

        Loading loading = NewChild<Loading>("Loading", UIRoot);
        loading.m_objType = new GameObject[] { new GameObject("LoadingCircle"), new GameObject("LoadingIcon") };
        for (int i = 0; i < loading.m_objType.Length; i++)
        {
            loading.m_objType[i].transform.parent = loading.transform;
            loading.m_objType[i].SetActive(false);
        }
    }

    static GameObject NewPart(string name, float y)
    {
        GameObject part = new GameObject(name);
        part.transform.parent = WorldMap.transform;
        part.transform.localPosition = new Vector3(0, y, 0);
        return part;
    }

    /// <summary> 6 stops (z == 0), x0 and x1 in turn, from y0 up by StopGap; one shaping point
    /// (z == 1) between two stops. </summary>
    static MotionPath NewPath(GameObject part, string name, float x0, float x1, float y0)
    {
        MotionPath path = NewChild<MotionPath>(name, part);
        List<Vector3> points = new List<Vector3>();
        for (int k = 0; k < 6; k++)
        {
            if (k > 0)
                points.Add(new Vector3((x0 + x1) / 2, y0 + StopGap * k - StopGap / 2 + 40f, 1));
            points.Add(new Vector3(k % 2 == 0 ? x0 : x1, y0 + StopGap * k, 0));
        }
        path.controlPoints = points.ToArray();
        return path;
    }

    /// <summary> The stage-button template (inactive). Every part is wired here: the clones are
    /// set up before their Awake. </summary>
    static StageItem NewStageItemTemplate()
    {
        StageItem item = NewChild<StageItem>("StageItemPrefab", WorldMap);
        item.m_sprBG = NewChild<UISprite>("BG", item.gameObject);
        item.m_lbNumber = NewChild<UILabel>("Number", item.gameObject);
        item.m_sprStar = new UISprite[3];
        for (int i = 0; i < 3; i++)
        {
            item.m_sprStar[i] = NewChild<UISprite>("Star" + i, item.gameObject);
            item.m_sprStar[i].gameObject.SetActive(false);
        }
        item.m_sprGateWay = NewChild<UISprite>("GateWay", item.gameObject);
        item.m_lbGateWay = NewChild<UILabel>("GateWayLabel", item.m_sprGateWay.gameObject);
        item.m_sprGateWay.gameObject.SetActive(false);
        item.cgoldbox = NewChild<GoldBox>("GoldBox", item.gameObject);
        item.cgoldbox.gameObject.SetActive(false);
        item.gameObject.SetActive(false);
        return item;
    }
}
