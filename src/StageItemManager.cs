/*
 * Builds a world map of stage buttons laid along one or more motion paths and moves a truck marker
 * from stop to stop. Start scans each path's control points; every point whose z is zero becomes a
 * stop, recorded in that path's stageindex and counted in StageCount and MaxStage. Init reads the
 * saved part and stage from GameManager and turns them into one running stage number,
 * TotalnowStage. It then calls StageSetting, which rebuilds every button with its lock state,
 * stars, gateway and gold box. After a stage is played, GoldBoxAchive or NextStageMove checks the
 * gateway star limit, animates the truck to the next stop, saves progress and starts the next
 * stage, while part objects near the camera are kept active.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using JsonFx.Json;
using DG.Tweening;
using System;

public class StageItemManager : MonoBehaviour
{
    /// <summary>
    /// Set to CurrentPart by NextStagePlay when a stage is launched.
    /// </summary>
    public int nowPart;

    /// <summary>
    /// Prefab cloned by StageSetting once for each stop that gets a button.
    /// </summary>
    public StageItem StageItem;

    public GameObject Character;

    public float speed;

    public List<GameObject> m_cloud = new List<GameObject>();

    public GameObject worldmap;

    public UIPanel panel;

    public GameObject[] part;

    public MotionPath TestPath;

    /// <summary>
    /// Buttons that still show an unopened gold box, filled by StageSetting and searched by
    /// GoldBoxAchive.
    /// </summary>
    List<StageItem> GoldBoxStage = new List<StageItem>();
    /// <summary>
    /// Buttons with a gateway star limit; GateWayChk looks up the next stage here.
    /// </summary>
    List<StageItem> GateWayStage = new List<StageItem>();
    /// <summary>
    /// Every button in stage order, so TotalStage[k].StageNumber equals k and a stage number can be
    /// used as an index.
    /// </summary>
    List<StageItem> TotalStage = new List<StageItem>();

    /// <summary>
    /// Gold of the box opened by GoldBoxAchive at the current stage.
    /// </summary>
    public int Gold;
    /// <summary>
    /// Star limit of the next gateway, written by GateWayChk whether or not the player passes it.
    /// </summary>
    public int NeedStar;
    public int NowStar;

    /// <summary>
    /// Set to true by GoldBoxAchive when the current stage has a box; while true, GoldBoxAchive
    /// does not move the truck on by itself.
    /// </summary>
    public bool goldboxchk;
    /// <summary>
    /// True from NextStagePlay until moveCharacter finishes; it lets GoldBoxAchive chain into
    /// NextStageMove and lets MyPostionSetting move the camera.
    /// </summary>
    public bool nextplaychk;

    public int rewardstar;

    /// <summary>
    /// Running stage number of the stage being played; StageSartSetting uses it as an index into
    /// TotalStage.
    /// </summary>
    public int nowplaystage;

    /// <summary>
    /// While this or carportclick is true, MyPostionSetting leaves the truck and camera where they
    /// are.
    /// </summary>
    public bool stageclickchk;
    public bool carportclick;

    public GameObject nowworldpostion;

    public bool stagestarchange;
    /// <summary>
    /// True once TotalnowStage reaches MaxStage - 1; NextStageMove then returns without moving.
    /// </summary>
    public bool laststagechk;
    public bool charactermovechk;

    private void Awake()
    {
        // Other code, including NextStagePlay, reaches this manager through the static Instance
        // set here.
        Instance = this;
    }
    // Use this for initialization
    public void Start()
    {
        // stageindex[k] holds the control point index of the path's k-th stop. It is sized to all
        // control points, so slots past StageCount stay 0. Example: z values 0, 5, 0, 0 give
        // stageindex {0, 2, 3, 0} and StageCount 3.
        StageCount = new int[motionPath.Length];

        for (int i = 0; i < motionPath.Length; i++)
        {
            motionPath[i].stageindex = new int[motionPath[i].controlPoints.Length];

            for (int j = 0; j < motionPath[i].controlPoints.Length; j++)
            {
                if (motionPath[i].controlPoints[j].z == 0)
                {
                    motionPath[i].stageindex[StageCount[i]] = j;

                    StageCount[i]++;
                    MaxStage++;
                }
            }

        }

        // One stop per path is taken off the total, matching the StageCount[i] - 1 that Init adds
        // per finished part. Example: paths with 5 and 4 stops give 9 - 2 = 7.
        MaxStage = MaxStage - motionPath.Length;
    }

    public void Init()
    {
        // Needs StageCount from Start, so it must run after Start.
        m_GameMgr = GameManager.Instance;
        CurrentPart = m_GameMgr.m_GameData.CurrentPart;
        CurrentStage = m_GameMgr.m_GameData.CurrentStage;

        // Every part before CurrentPart adds its StageCount - 1, then CurrentStage is added.
        // Example: StageCount {5, 4}, part 1, stage 2 gives 4 + 2 = 6.
        TotalnowStage = 0;

        for (int i = 0; i < motionPath.Length; i++)
        {
            if (CurrentPart > i)
                TotalnowStage = TotalnowStage + StageCount[i] - 1;
        }
        TotalnowStage = TotalnowStage + CurrentStage;

        Debug.Log("MaxStage:::::::::::::" + MaxStage);
        Debug.Log("TotalnowStage:::::::::::::" + TotalnowStage);

        // The arrival effect stays hidden until moveCharacter shows it.
        arrivedeffect.Stop();
        arrivedeffect.gameObject.SetActive(false);

        stagestarchange = false;

        playExitchk = false;
        StageSetting();
    }

    public void StageSetting()
    {
        // A negative part leaves the existing buttons untouched.
        if (CurrentPart < 0)
            return;

        GoldBoxStage.Clear();
        GateWayStage.Clear();

        // Buttons from an earlier call are destroyed so repeated calls do not stack copies.
        for (int i = 0; i < TotalStage.Count; i++)
        {
            Destroy(TotalStage[i].gameObject);
        }

        TotalStage.Clear();

        string spritestr = string.Empty;

        // n is the running stage number across all paths and becomes each button's StageNumber.
        int n = 0;
        bool locksetting = false;

        for (int i = 0; i < motionPath.Length; i++)
        {
            for (int j = 0; j < motionPath[i].controlPoints.Length; j++)
            {
                // A path with no stops is skipped entirely.
                if (StageCount[i] <= 0)
                    break;

                if (motionPath[i].controlPoints[j].z == 0)
                {
                    // A stop that is the path's very last control point gets no button.
                    if (j < motionPath[i].controlPoints.Length - 1)
                    {
                        StageItem go = Instantiate(StageItem);

                        go.theme = i;
                        go.transform.parent = part[i].transform;
                        // Local position is the control point offset by the path's own local
                        // position, inside part[i].
                        go.gameObject.transform.localPosition = motionPath[i].controlPoints[j] + motionPath[i].transform.localPosition;

                        go.StageNumber = n;
                        go.stagePart = i;

                        go.StageNumberSetting();
                        // Reset per button so a mission type not named in the switches below does
                        // not reuse the previous button's sprite name.
                        spritestr = string.Empty;

                        // Only the current and later stages get gateway, gold box and lock
                        // handling. Because n only grows, locksetting is still false for every
                        // earlier stage, so they fall through to the unlocked display.
                        if (go.StageNumber >= TotalnowStage)
                        {
                            //관문스테이지 착용시킴
                            if (Singleton<TableDataManager>.Instance.m_GateWay.Find(r1 => r1.stage == go.StageNumber) != null)
                            {
                                // Gateway rows are matched on StageNumber itself and give the star
                                // limit and theme; the button is then listed for GateWayChk.
                                go.NeedStar = Singleton<TableDataManager>.Instance.m_GateWay.Find(r1 => r1.stage == go.StageNumber).needstar;
                                int theme = Singleton<TableDataManager>.Instance.m_GateWay.Find(r1 => r1.stage == go.StageNumber).theme;
                                go.GateWaySetting(theme);
                                GateWayStage.Add(go);
                            }
                            //골드박스 스테이지 착용 시킴
                            if (Singleton<TableDataManager>.Instance.m_GoldBoxStage.Find(r1 => r1.stage == go.StageNumber + 1) != null)
                            {
                                // Gold box rows and saved best stars are keyed by StageNumber + 1.
                                // The box is shown only while that stage has no stars, so once
                                // cleared it loses the box on the next rebuild.
                                go.stagestarsetting(GameManager.Instance.m_GameData.SSD_GetData(go.StageNumber+1).BestStartCnt);

                                if(go.acquiredStar <= 0)
                                {
                                    go.gold = Singleton<TableDataManager>.Instance.m_GoldBoxStage.Find(r1 => r1.stage == go.StageNumber + 1).gold;
                                    go.GoldBoxSetting();
                                    GoldBoxStage.Add(go);
                                }
                            }
                            locksetting = false;

                            // Stages past the current one are locked and get the g-series sprite
                            // for their mission; the current stage itself stays unlocked.
                            if (go.StageNumber > TotalnowStage)
                            {
                                locksetting = true;
                                // The mission dictionary is keyed by the one-based stage number as
                                // a string; its indexer throws KeyNotFoundException for a missing
                                // key.
                                switch (GameManager.Instance.m_WorldData.m_DicMissionType[(go.StageNumber + 1).ToString()])
                                {
                                    case MissionType.OrderN:
                                        spritestr = "g1";
                                        break;
                                    case MissionType.OrderS:
                                        spritestr = "g2";
                                        break;
                                    case MissionType.Wafer:
                                        spritestr = "g3";
                                        break;
                                    case MissionType.Food:
                                        spritestr = "g4";
                                        break;
                                    case MissionType.Bear:
                                        spritestr = "g5";
                                        break;
                                    case MissionType.IceCream:
                                        spritestr = "g6";
                                        break;
                                }
                            }
                        }

                        // Unlocked buttons show their saved best stars and the button-series
                        // sprite for their mission.
                        if (locksetting == false)
                        {
                            go.stagestarsetting(GameManager.Instance.m_GameData.SSD_GetData(go.StageNumber + 1).BestStartCnt);
                            switch (GameManager.Instance.m_WorldData.m_DicMissionType[(go.StageNumber + 1).ToString()])
                            {
                                case MissionType.OrderN:
                                    spritestr = "button0";
                                    break;
                                case MissionType.OrderS:
                                    spritestr = "button1";
                                    break;
                                case MissionType.Wafer:
                                    spritestr = "button2";
                                    break;
                                case MissionType.Food:
                                    spritestr = "button3";
                                    break;
                                case MissionType.Bear:
                                    spritestr = "button4";
                                    break;
                                case MissionType.IceCream:
                                    spritestr = "button5";
                                    break;
                            }
                        }

                        go.BGSetting(spritestr);

                        // Scale is reset after reparenting under the part object.
                        go.transform.localScale = Vector3.one;

                        go.gameObject.SetActive(true);
                        TotalStage.Add(go);
                        n++;
                    }
                }
            }
        }

        // After the rebuild, checks whether the current stage is already cleared and is the last
        // playable stop of its part; if so, progress moves to the next part.
        for (int i = 0; i < TotalStage.Count; i++)
        { 
            if(TotalnowStage == TotalStage[i].StageNumber)
            {
                // The last part is excluded because CurrentStageSetting reads
                // motionPath[CurrentPart + 1].
                if(TotalStage[i].acquiredStar > 0 && CurrentPart < motionPath.Length-1)
                {
                    // Example: StageCount[CurrentPart] 5 and CurrentStage 3 give 4 >= 4, so
                    // TotalnowStage rises by one and the truck is placed on stop 0 of the next
                    // part.
                    if (CurrentStage + 1 >= StageCount[CurrentPart] - 1)
                    {
                        TotalnowStage += 1;
                        CurrentStageSetting();
                        // The button at i + 1 is now the current stage; its key is its one-based
                        // stage number, TotalnowStage + 1.
                        switch (GameManager.Instance.m_WorldData.m_DicMissionType[(TotalnowStage + 1).ToString()])
                        {
                            case MissionType.OrderN:
                                spritestr = "button0";
                                break;
                            case MissionType.OrderS:
                                spritestr = "button1";
                                break;
                            case MissionType.Wafer:
                                spritestr = "button2";
                                break;
                            case MissionType.Food:
                                spritestr = "button3";
                                break;
                            case MissionType.Bear:
                                spritestr = "button4";
                                break;
                            case MissionType.IceCream:
                                spritestr = "button5";
                                break;
                        }
                        if(i+1 < TotalStage.Count)
                            TotalStage[i+1].BGSetting(spritestr);

                        // Progress is saved under the keys "CurrenPart" and "CurrentStage", the
                        // same keys NextStageMove and moveCharacter write.
                        SecurityPlayerPrefs.SetInt("CurrenPart", CurrentPart);
                        SecurityPlayerPrefs.SetInt("CurrentStage", CurrentStage);
                    }
                }
            }
        }
    }



    public void EnterWorldMap()
    {
        // The distance marker and effect start hidden; mytruckpostionsetting switches the marker
        // back on when needed.
        WorldMapUI.instance.mytruckpostion.gameObject.SetActive(false);
        arrivedeffect.gameObject.SetActive(false);
        arrivedeffect.Stop();

        MyBestFoodTruckSetting();

        laststageitemhck();

        // Right after a new clear made without exiting play, only one visibility pass runs so the
        // truck move can follow. Otherwise part visibility and the marker are refreshed every 0.2
        // s until OnDisable stops all coroutines.
        if(GameManager.Instance.newstageclear)
        {
            if(playExitchk == false)
            {
                StartCoroutine(PartSetting(false));
            }
            else
            {
                StartCoroutine(PartSetting(true));
                StartCoroutine(mytruckpostionsetting());
            }
        }
        else
        {
            StartCoroutine(PartSetting(true));
            StartCoroutine(mytruckpostionsetting());
        }
    }

    public void laststageitemhck()
    {
        laststagechk = false;

        // Example: with MaxStage 7, TotalnowStage 6 marks the last stage.
        if (MaxStage - 1 <= TotalnowStage)
            laststagechk = true;
    }
    IEnumerator PartSetting(bool loop = true)
    {
        while (true)
        {
            // cameraPart is the last part, in a run starting at index 0, whose y lies below the
            // camera. The loop stops at the first part at or above it, so parts must be ordered by
            // ascending y; a camera below part 0 keeps 0.
            int cameraPart = 0;
            for (int i = 0; i < part.Length; i++)
            {
                if (GameManager.Instance.WorldCamera.transform.localPosition.y > part[i].transform.localPosition.y)
                {
                    cameraPart = i;
                }
                else
                {
                    break;
                }
            }

            for (int i = 0; i < part.Length; i++)
            {
                // The camera's part and one part on each side stay active, and all others are
                // switched off.
                if (i == cameraPart || i == cameraPart - 1 || i == cameraPart + 1)
                {
                    part[i].SetActive(true);
                }
                else
                {
                    part[i].SetActive(false);
                }
            }

            // With loop false the coroutine makes a single pass and ends.
            if (loop == true)
                yield return new WaitForSeconds(0.2f);
            else
                break;
        }
    }

    IEnumerator mytruckpostionsetting()
    {
        while(true)
        {
            // The marker shows while the truck is more than 600 local units above or below the
            // camera, checked every 0.2 s until stopped.
            if (Mathf.Abs(Character.transform.localPosition.y - GameManager.Instance.WorldCamera.transform.localPosition.y) > 600f)
                WorldMapUI.instance.mytruckpostion.gameObject.SetActive(true);
            else
                WorldMapUI.instance.mytruckpostion.gameObject.SetActive(false);

            yield return new WaitForSeconds(0.2f);
        }
    }

    public void MyBestFoodTruckSetting()
    {
        // Only the grade is filled in on a fresh info object before it is handed to the truck.
        FoodTruckinfo info = new FoodTruckinfo();

        info.grade = GameManager.Instance.m_GameData.MyFoodTruckData.m_MyFoodTruckGrade;

        Character.GetComponent<CarPortTruck>().SetInfo(info);
    }

    public void returnmypostion()
    {
        // Converts the current stop's control point index to a normalized path parameter, then to
        // a point on the path.
        float pctg = motionPath[CurrentPart].GetNormalizedUV(motionPath[CurrentPart].stageindex[CurrentStage]);
        Vector3 pos = motionPath[CurrentPart].PointOnNormalizedPath(pctg);

        Character.gameObject.SetActive(true);

        // The pivot is bottom-left while parked; moveCharacter switches it to center during a
        // move.
        Character.GetComponent<CarPortTruck>().m_sprIcon.rawPivot = UIWidget.Pivot.BottomLeft;

        // Stops with local x above 220 turn the truck 180 degrees about y and shift it 0.1 left;
        // other stops use the default facing and shift it 0.1 right.
        if (motionPath[CurrentPart].controlPoints[motionPath[CurrentPart].stageindex[CurrentStage]].x > 220)
        {
            Character.transform.rotation = Quaternion.Euler(0, 180, 0);
            pos += new Vector3(-0.1f, 0, 0);
        }
        else
        {
            Character.transform.rotation = Quaternion.Euler(0, 0, 0);
            pos += new Vector3(0.1f, 0, 0);
        }

        Character.transform.position = pos;

        worldmap.transform.position = Vector3.zero;

        float y = Character.transform.position.y + 0.2f;


        // For the first four stops of part 0 (CurrentStage 0 to 3) the camera sits at y -0.2;
        // elsewhere it sits 0.2 above the truck.
        if (CurrentPart == 0 && CurrentStage < 4)
        {
            GameManager.Instance.WorldCamera.transform.position = new Vector3(0, -0.2f, 0);
        }
        else
        {
            GameManager.Instance.WorldCamera.transform.position = new Vector3(0, y, 0);
        }

        // One visibility pass for the new camera position.
        StartCoroutine(PartSetting(false));
    }

    public void MyPostionSetting()
    {
        // Same placement as returnmypostion, skipped while a stage or the carport is clicked.
        // Outside the start zone the camera moves only when going on to the next stage or when the
        // played stage is the current one.
        if (stageclickchk == false && carportclick == false)
        {
            float pctg = motionPath[CurrentPart].GetNormalizedUV(motionPath[CurrentPart].stageindex[CurrentStage]);
            Vector3 pos = motionPath[CurrentPart].PointOnNormalizedPath(pctg);

            Character.gameObject.SetActive(true);

            Character.GetComponent<CarPortTruck>().m_sprIcon.rawPivot = UIWidget.Pivot.BottomLeft;

            if (motionPath[CurrentPart].controlPoints[motionPath[CurrentPart].stageindex[CurrentStage]].x > 220)
            {
                Character.transform.rotation = Quaternion.Euler(0, 180, 0);
                pos += new Vector3(-0.1f, 0, 0);
            }
            else
            {
                Character.transform.rotation = Quaternion.Euler(0, 0, 0);
                pos += new Vector3(0.1f, 0, 0);
            }

            Character.transform.position = pos;



            worldmap.transform.position = Vector3.zero;

            float y = Character.transform.position.y + 0.2f;

            if (CurrentPart == 0 && CurrentStage < 4)
            {
                GameManager.Instance.WorldCamera.transform.position = new Vector3(0, -0.2f, 0);
            }
            else
            {
                if (nextplaychk == true || nowplaystage == TotalnowStage)
                {
                    GameManager.Instance.WorldCamera.transform.position = new Vector3(0, y, 0);
                }
            }
        }

        // Cleared on every call, so carportclick suppresses just one placement.
        carportclick = false;
        arrivedeffect.gameObject.SetActive(false);
        arrivedeffect.Stop();
    }

    IEnumerator WorldMapPostionchk()
    {
        // Waits first, then every 0.2 s passes the camera's local y to partdisplay.
        while (true)
        {
            yield return new WaitForSeconds(0.2f);
            partdisplay(GameManager.Instance.WorldCamera.transform.localPosition.y);
        }
    }

    public void partdisplay(float pos)
    {
        // On the last part only that part is switched on; the others keep their state.
        if (CurrentPart == part.Length - 1)
        {
            part[CurrentPart].SetActive(true);
            return;
        }

        // First pass: part i is active only when pos lies between its y and the next part's y; the
        // last part is always switched off here.
        for (int i = 0; i < part.Length; i++)
        {
            if (i + 1 < part.Length)
            {
                if (pos >= part[i].transform.localPosition.y)
                {
                    if (pos <= part[i + 1].transform.localPosition.y)
                    {
                        if (part[i].activeSelf == false)
                            part[i].SetActive(true);
                    }
                    else
                    {
                        part[i].SetActive(false);
                    }
                }
                else
                {
                    part[i].SetActive(false);
                }
            }
            else
            {
                part[i].SetActive(false);
            }
        }

        // A position below zero always shows part 0.
        if (pos < 0)
        {
            part[0].SetActive(true);
        }

        // Second pass: active parts switch on neighbours within 1000 units. A part switched on
        // here is seen later in the same loop, so activation can spread upward. Example: parts at
        // y 0, 1500, 3000 and pos 1200 leave only part 0 on after the first pass; then 2200 >=
        // 1500 turns on part 1, and 2200 < 3000 leaves part 2 off.
        for (int i = 0; i < part.Length; i++)
        {
            if (part[i].activeSelf == true)
            {
                if (i + 1 < part.Length)
                {
                    if (pos + 1000 >= part[i + 1].transform.localPosition.y)
                    {
                        if (part[i + 1].activeSelf == false)
                            part[i + 1].SetActive(true);
                    }
                }

                if (i > 0)
                {
                    // The previous part is switched on when pos - 1000 lies above its y and at or
                    // below this part's y.
                    if (pos - 1000 > part[i - 1].transform.localPosition.y)
                    {
                        if (pos - 1000 <= part[i].transform.localPosition.y)
                        {
                            if (part[i - 1].activeSelf == false)
                                part[i - 1].SetActive(true);
                        }
                    }
                }
            }
        }

    }

    public void CloudSetting()
    {
    }

    void MyDirSetting()
    {
        // Uses the same 220 threshold as placement, but sets only the rotation without the 0.1
        // shift.
        if (motionPath[CurrentPart].controlPoints[motionPath[CurrentPart].stageindex[CurrentStage]].x > 220)
        {
            Character.transform.rotation = Quaternion.Euler(0, 180, 0);
        }
        else
        {
            Character.transform.rotation = Quaternion.Euler(0, 0, 0);
        }
    }


    public bool GateWayChk()
    {
        bool truckpowerchk = true;

        // Running number of the next stage; only stages below MaxStage are checked.
        int nextstage = TotalnowStage + 1;

        if (nextstage < MaxStage)
        {
            // GateWayStage holds only buttons at or after TotalnowStage as of the last
            // StageSetting call.
            if (GateWayStage.Find(r => r.StageNumber == nextstage) != null)
            {
                NeedStar = GateWayStage.Find(r => r.StageNumber == nextstage).NeedStar;

                 // Too few stars shows popup 11 and returns false; no gateway or enough stars
                 // returns true.
                 if (NeedStar > GameManager.Instance.m_GameData.MyStar)
                {
                    Popup_Manager.INSTANCE.popup_index = 11;
                    Popup_Manager.INSTANCE.Popup_Push();

                    truckpowerchk = false;
                }
            }
        }

            return truckpowerchk;
    }

    public void StageSartSetting(int cnt)
    {
        // nowplaystage works as an index because TotalStage[k] is stage k.
        TotalStage[nowplaystage].aquiredStarSetting(cnt);
    }

    public void GoldBoxAchive()
    {
        foreach (StageItem go in GoldBoxStage)
        {
            // A box at the current stage stores its gold, sets the flag and plays the open
            // animation.
            if (go.StageNumber == TotalnowStage)
            {
                Gold = go.gold;
                goldboxchk = true;
                go.cgoldbox.openAniSetting();

            }
        }

        // Without a box, the truck moves on only in next-play mode and when neither the rate popup
        // nor the addfree popup is showing.
        if (goldboxchk == false)
        {
            if (nextplaychk == true && GameManager.Instance.m_ratepopchk == false && Popup_Manager.INSTANCE.addfree_popupchk == false)
                NextStageMove();
        }
    }

    public void NextStageMove()
    {
        if (laststagechk == true)
            return;

        if (GateWayChk())
        {
            Character.GetComponent<CarPortTruck>().MoveTruck();
            CharactermoveStart();
        }
        else
        {
            // When blocked by a gateway, only the current progress is saved.
            SecurityPlayerPrefs.SetInt("CurrenPart", CurrentPart);
            SecurityPlayerPrefs.SetInt("CurrentStage", CurrentStage);
        }
    }

    #region 캐릭터 Move
    public void CharactermoveStart()
    {
        StartCoroutine(moveCharacter());
    }

    IEnumerator moveCharacter()
    {
        // Touch is off for the whole move and switched back on at the end.
        GameManager.Instance.m_isTouch = false;
        float dur = 1;
        float time = 0f;
        float tVal = 0;
        // Path parameters of the current and next stop; CurrentStage + 1 must be a stop on the
        // same path.
        float currentlength = motionPath[CurrentPart].GetNormalizedUV(motionPath[CurrentPart].stageindex[CurrentStage]);
        float nextlength = motionPath[CurrentPart].GetNormalizedUV(motionPath[CurrentPart].stageindex[CurrentStage+1]);
        float tDelta = nextlength - currentlength;

        Debug.Log("CurrentStage::::::::::::::::::::::" + CurrentStage);

        Character.GetComponent<CarPortTruck>().m_sprIcon.rawPivot = UIWidget.Pivot.Center;

        Character.GetComponent<CarPortTruck>().IdleTruck();

        // While moving, the truck faces by comparing the next stop's x with the current one, not
        // by the 220 threshold used when parked.
        if (motionPath[CurrentPart].controlPoints[motionPath[CurrentPart].stageindex[CurrentStage + 1]].x > motionPath[CurrentPart].controlPoints[motionPath[CurrentPart].stageindex[CurrentStage]].x)
        {
            Character.transform.rotation = Quaternion.Euler(0, 180, 0);
        }
        else
        {
            Character.transform.rotation = Quaternion.Euler(0, 0, 0);
        }

        Vector3 pos1 = motionPath[CurrentPart].PointOnNormalizedPath(currentlength);

        Character.transform.position = pos1;

        // Short pause on the start point before moving.
        yield return new WaitForSeconds(0.2f);

        while (time < dur)
        {
            // Each frame adds 0.05 on top of the frame time, so the move takes fewer frames than a
            // one-second run would. At 60 fps a step is about 0.067, so about 15 frames.
            time += Time.deltaTime + 0.05f;

            // tVal moves linearly from currentlength toward nextlength as time approaches dur.
            tVal = currentlength + tDelta * time / dur;
            Vector3 pos = motionPath[CurrentPart].PointOnNormalizedPath(tVal);
            Character.transform.position = pos;

            yield return null;
        }

        // Both counters advance only after the truck has arrived.
        CurrentStage += 1;

        TotalnowStage += 1;

        string spritestr = string.Empty;

        switch (GameManager.Instance.m_WorldData.m_DicMissionType[(TotalnowStage + 1).ToString()])
        {
            case MissionType.OrderN:
                spritestr = "button0";
                break;
            case MissionType.OrderS:
                spritestr = "button1";
                break;
            case MissionType.Wafer:
                spritestr = "button2";
                break;
            case MissionType.Food:
                spritestr = "button3";
                break;
            case MissionType.Bear:
                spritestr = "button4";
                break;
            case MissionType.IceCream:
                spritestr = "button5";
                break;
        }

        // Unlocks the newly reached button with its own mission's sprite. The dictionary key is
        // one-based and TotalStage is zero-based, so the key is TotalnowStage + 1.
        TotalStage[TotalnowStage].BGSetting(spritestr);

        // The effect appears 10 units below the truck with sound "5m" and is hidden again after
        // 0.7 s.
        arrivedeffect.transform.localPosition = Character.transform.localPosition + new Vector3(0, -10, 0);
        Singleton<SoundManager>.Instance.PlayEffect("5m", false, 1f);

        arrivedeffect.gameObject.SetActive(true);
        arrivedeffect.Play();

        yield return new WaitForSeconds(0.7f);

        arrivedeffect.gameObject.SetActive(false);
        arrivedeffect.Stop();

        Character.GetComponent<CarPortTruck>().m_sprIcon.rawPivot = UIWidget.Pivot.BottomLeft;

        if (motionPath[CurrentPart].controlPoints[motionPath[CurrentPart].stageindex[CurrentStage]].x > 220)
        {
            Character.transform.rotation = Quaternion.Euler(0, 180, 0);
            Character.transform.position += new Vector3(-0.1f, 0, 0);
        }
        else
        {
            Character.transform.rotation = Quaternion.Euler(0, 0, 0);
            Character.transform.position += new Vector3(0.1f, 0, 0);
        }

        // Reaching the last stop of a path hands over to stop 0 of the next part. Example: with
        // StageCount 5, arriving at stop 4 gives 4 >= 4.
        if (CurrentStage >= StageCount[CurrentPart] - 1)
        {
            CurrentStageSetting();
        }

        // Flags are cleared before progress is saved.
        GameManager.Instance.newstageclear = false;

        nextplaychk = false;

        SecurityPlayerPrefs.SetInt("CurrenPart", CurrentPart);
        SecurityPlayerPrefs.SetInt("CurrentStage", CurrentStage);

        // After an exit during play the truck only moves; otherwise the next stage starts at once.
        if(playExitchk == false)
            NextStagePlay();

        GameManager.Instance.playquitchk = false;
        playExitchk = false;

        GameManager.Instance.m_isTouch = true;
    }

    public void NextStagePlay()
    {
        nextplaychk = true;
        GameManager.Instance.playquitchk = false;

        // Recorded so StageSartSetting and MyPostionSetting can find the played stage.
        Instance.nowPart = Instance.CurrentPart;
        Instance.nowplaystage = Instance.TotalnowStage;

        GameManager.Instance.SetGameState(GAMESTATE.ThreeMatch);
        // GameStart takes the one-based stage number.
        GameManager.Instance.GameStart(Instance.TotalnowStage + 1);
    }

    /// <summary>
    /// Set from GameManager.Instance in Init.
    /// </summary>
    public GameManager m_GameMgr;

    #region 파트 스테이지 설정
    public MotionPath[] motionPath;

    /// <summary>
    /// Number of stops per path, filled by Start.
    /// </summary>
    public int[] StageCount;

    /// <summary>
    /// Total stops across all paths, minus one per path.
    /// </summary>
    public int MaxStage;

    public int CurrentPart;

    public int CurrentStage;

    /// <summary>
    /// Running zero-based stage number across all parts; it equals the button's StageNumber and its
    /// index in TotalStage.
    /// </summary>
    public int TotalnowStage;

    /// <summary>
    /// While true, moveCharacter does not start the next stage and EnterWorldMap starts the refresh
    /// loops; Init and moveCharacter clear it.
    /// </summary>
    public bool playExitchk;

    public void CurrentStageSetting()
    {
        //MaxStageCount 2일때 첫번째 패스를 타고 
        //CurrentPart+1 줘서 다음 패스인 2번째 패스이동
        CurrentPart += 1;
        // CurrentPart + 1 must be a valid path index; the truck is placed on stop 0 of that path
        // using the Truck variants of the path lookups.
        CurrentStage = 0;
        float pctg = motionPath[CurrentPart].GetNormalizedUVTruck(motionPath[CurrentPart].stageindex[CurrentStage]);

        Vector3 pos = motionPath[CurrentPart].PointOnNormalizedPathTruck(pctg);

        //pos 는 캐릭터의 위치
        Character.transform.position = pos;


        // Faces the truck by the 220 rule for the new stop.
        MyDirSetting();
    }
    #endregion

    /// <summary>
    /// Particle effect played for 0.7 s on arrival; Init, EnterWorldMap and MyPostionSetting hide
    /// it.
    /// </summary>
    public ParticleSystem arrivedeffect;

    #endregion



    private void OnDisable()
    {
        // Stops every coroutine on this object, including the endless refresh loops.
        StopAllCoroutines();
    }

    /// <summary>
    /// Assigned in Awake; the latest awakened manager wins.
    /// </summary>
    public static StageItemManager Instance;
}
