/*
 * Sends game requests to a REST singleton and reacts to its responses: mail, in-app purchase
 * payloads, coupons, encrypted save backup and restore, and a server-time check that grants
 * hot-time rewards. Each request method attaches a response handler to
 * SelreDexRest.OnDaeriResponse and posts with an integer id. Ack_Result casts that id back to
 * Req_Type to pick a branch, while the time request uses its own id and its own handler, onResult.
 * Responses write into GameManager's data, persist values through SecurityPlayerPrefs and open
 * popups.
 */
using System;
using System.Security.Cryptography;
using System.Text;

using UnityEngine;
using JsonFx.Json;

public class NetWorkManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so with several instances the last one to wake is the one other code reaches.
    /// </summary>
    public static NetWorkManager instance;
    /// <summary>
    /// Filled from the getGooglePlayLoad response in Ack_Result.
    /// </summary>
    public string developer_PayLoad;
    /// <summary>
    /// Values 0 to 7 double as request ids, and Ack_Result casts the response id back to this enum,
    /// so reordering members changes which branch handles a response.
    /// </summary>
    public enum Req_Type
    {
        getGooglePlayLoad,//0
        verifyGooglePayLoad,
        getMailList,
        sendMailList,
        delMail,
        confirmCoupon,
        userDataBackup,
        userDataRestore,
    }

    public string m_userid = string.Empty;

	/// <summary>
	/// Id of the pending server-time request, or -1 when none is awaited; onResult ignores any
	/// response whose id differs.
	/// </summary>
	private int _requestId = -1;

    private void Awake()
    {
        instance = this;
    }
	void Start()
	{
		// Requests sent before this runs post an empty user id.
		m_userid = Native_Brige.GetUUID();
	}

    #region MAIL
    public void requestGetMailList()//메일 리스트 얻기
    {
        SelreDexRest restManager = SelreDexRest.Instance;
        // Removing before adding keeps Ack_Result subscribed at most once, so repeated requests
        // never make one response run the handler twice; every request method below uses the same
        // pair.
        restManager.OnDaeriResponse -= Ack_Result;
        restManager.OnDaeriResponse += Ack_Result;
        MailList list = new MailList();
        list.userId = m_userid;
        // Asks for the first page of up to 10 mails.
        list.listCount = 10;
        list.page = 1;
        var JsonObj = JsonWriter.Serialize(list);
        restManager.post((int)Req_Type.getMailList, "getMailList", JsonObj);
    }
    public void requestDeleteMail(string delmailid)//메일 삭제
    {
        SelreDexRest restManager = SelreDexRest.Instance;
        restManager.OnDaeriResponse -= Ack_Result;
        restManager.OnDaeriResponse += Ack_Result;
        Del_Mail list = new Del_Mail();
        list.mailId = delmailid;
        var JsonObj = JsonWriter.Serialize(list);
        restManager.post((int)Req_Type.delMail, "deleteMail", JsonObj);
    }
    public void requestSendMail()//보상 보내기
    {
        SelreDexRest restManager = SelreDexRest.Instance;
        restManager.OnDaeriResponse -= Ack_Result;
        restManager.OnDaeriResponse += Ack_Result;
        Send_MailList list = new Send_MailList();
        list.senderName = "user2";
        list.reciverId = "user1";
        list.message = "send mail test!!!!";
        Item_info info = new Item_info();
        info.type = 3;
        info.grade = 0;
        info.value = 100000;
        // The item is serialized first and stored as a string, so it travels as JSON text nested
        // inside the outer JSON.
        var JsonItemObj = JsonWriter.Serialize(info);
        list.item = JsonItemObj;
        var JsonObj = JsonWriter.Serialize(list);
        restManager.post((int)Req_Type.sendMailList, "sendMail", JsonObj);
    }
    #endregion


	public void requestGetCurrentTime()//현재 서버 시간 얻기
	{
		SelreDexRest restManager = SelreDexRest.Instance;
		restManager.OnDaeriResponse -= onResult;
		restManager.OnDaeriResponse += onResult;
		// 1234 matches no Req_Type value (0 to 7), so if Ack_Result is also subscribed its switch
		// skips this response and only onResult acts on it.
		_requestId = 1234;
		restManager.post(_requestId, "getCurrentTime", "{}");
	}
	public void onResult(int id, string resJson)
	{
		if (id != _requestId)
		{
			return;
		}
		// Clearing the id makes a repeated response with the same id fail the check above.
		_requestId = -1;

		CurrenTime currTime = JsonReader.Deserialize<CurrenTime>(resJson);

		// The server's millisecond count becomes a DateTime; only its day and hour drive the
		// reward checks below.
		TimeSpan _span = TimeSpan.FromMilliseconds(currTime.currentTime);
		DateTime _netTime = new DateTime(_span.Ticks);

        int _currMon = _netTime.Month;
        int _currDay = _netTime.Day;
		int _currHour = _netTime.Hour;
		int _currMinute = _netTime.Minute;

        // Cleared first so the flag reports only a reward granted by this response.
        GameManager.Instance.dailyrewardchk = false;


        //시간체크 보상
        if (GameManager.Instance.m_GameData.HotTimeDay == _currDay)//같은날
        {
            //같은 날일 때
            if(4 <= _currHour && _currHour < 6)
            {
                // Each of the three slots grants once per stored day: the in-memory flag blocks a
                // second grant and the saved pref keeps that state across restarts.
                if(!GameManager.Instance.m_GameData.HotTimeHour1)
                {
                    GameManager.Instance.dailyrewardchk = true;
                    GameManager.Instance.m_GameData.HotTimeHour1 = true;
                    SecurityPlayerPrefs.SetInt("HotTimeHour1", 1);
                }
            }
            else if(11 <= _currHour && _currHour < 13)
            {
                if(!GameManager.Instance.m_GameData.HotTimeHour2)
                {
                    GameManager.Instance.dailyrewardchk = true;
                    GameManager.Instance.m_GameData.HotTimeHour2 = true;
                    SecurityPlayerPrefs.SetInt("HotTimeHour2", 1);
                }
            }
            else if (20 <= _currHour && _currHour < 22)
            {
                if (!GameManager.Instance.m_GameData.HotTimeHour3)
                {
                    GameManager.Instance.dailyrewardchk = true;
                    GameManager.Instance.m_GameData.HotTimeHour3 = true;
                    SecurityPlayerPrefs.SetInt("HotTimeHour3", 1);
                }
            }
        }
        // The branch above leaves HotTimeDay unchanged, so exactly one of the two branches runs.
        // Example: stored day 14 and server day 15 at hour 12 resets all three slots, then the 12
        // to 14 window grants slot 2; the same hour with stored day 15 instead matches the 11 to
        // 13 window above.
        if (GameManager.Instance.m_GameData.HotTimeDay != _currDay)
        {
            // 날이 달라졌을때 초기화 (저장값과 메모리 모두)
            GameManager.Instance.m_GameData.HotTimeDay = _currDay;
            GameManager.Instance.m_GameData.HotTimeHour1 = false;
            GameManager.Instance.m_GameData.HotTimeHour2 = false;
            GameManager.Instance.m_GameData.HotTimeHour3 = false;
            SecurityPlayerPrefs.SetInt("HotTimeDay", _currDay);
            SecurityPlayerPrefs.SetInt("HotTimeHour1", 0);
            SecurityPlayerPrefs.SetInt("HotTimeHour2", 0);
            SecurityPlayerPrefs.SetInt("HotTimeHour3", 0);

            //다른 날일 때
            if (3 <= _currHour && _currHour < 5)
            {
                if (!GameManager.Instance.m_GameData.HotTimeHour1)
                {
                    GameManager.Instance.dailyrewardchk = true;
                    GameManager.Instance.m_GameData.HotTimeHour1 = true;
                    SecurityPlayerPrefs.SetInt("HotTimeHour1", 1);
                }
            }
            else if (12 <= _currHour && _currHour < 14)
            {
                if (!GameManager.Instance.m_GameData.HotTimeHour2)
                {
                    GameManager.Instance.dailyrewardchk = true;
                    GameManager.Instance.m_GameData.HotTimeHour2 = true;
                    SecurityPlayerPrefs.SetInt("HotTimeHour2", 1);
                }
            }
            else if (20 <= _currHour && _currHour < 22)
            {
                if (!GameManager.Instance.m_GameData.HotTimeHour3)
                {
                    GameManager.Instance.dailyrewardchk = true;
                    GameManager.Instance.m_GameData.HotTimeHour3 = true;
                    SecurityPlayerPrefs.SetInt("HotTimeHour3", 1);
                }
            }
        }
        Debug.Log("hour::::::::::::::::" + _currHour);

        // Detaches only after a matching response; a non-matching id returns early and leaves the
        // handler attached.
        SelreDexRest.Instance.OnDaeriResponse -= onResult;
	}


    #region IAP

    /// <summary>
    /// The response stores the developer payload and sets the purchaser's flag in Ack_Result.
    /// </summary>
    public void Req_getGooglePayLoad(int itemId ,int price)
    {
        SelreDexRest restManager = SelreDexRest.Instance;
        restManager.OnDaeriResponse -= Ack_Result;
        restManager.OnDaeriResponse += Ack_Result;
        Req_DevPayLoad Obj = new Req_DevPayLoad();
        Obj.userId = m_userid; // @param user id
        Obj.itemId = itemId; //@param iap id
        Obj.price = price; //@param item price
        var JsonObj = JsonWriter.Serialize(Obj);
        restManager.post((int)Req_Type.getGooglePlayLoad, "getGooglePayLoad", JsonObj);
    }
    public void Req_verifyGooglePayLoad(string receipt)
    {
        SelreDexRest restManager = SelreDexRest.Instance;
        restManager.OnDaeriResponse -= Ack_Result;
        restManager.OnDaeriResponse += Ack_Result;
        // The receipt holds a Payload string that is itself JSON, so its json field is pulled out
        // in a second parse.
        Req_Receipte obj = JsonFx.Json.JsonReader.Deserialize<Req_Receipte>(receipt);
        Req_Payload obj2 = JsonFx.Json.JsonReader.Deserialize<Req_Payload>(obj.Payload);

        Debug.Log("파싱 데이타 Payload:" + obj2.json);

        // obj2.json is spliced in without quoting, so it must already be valid JSON for the
        // request body to parse.
        string sJsonObj = "{\"purchaseData\": " + obj2.json+ "}" ;        
        restManager.post((int)Req_Type.verifyGooglePayLoad, "verifyGooglePayLoad", sJsonObj);
    }
    #endregion

    public void Req_confirmCoupon(string coupon)//쿠폰등록
    {
        SelreDexRest restManager = SelreDexRest.Instance;
        restManager.OnDaeriResponse -= Ack_Result;
        restManager.OnDaeriResponse += Ack_Result;
        Req_Coupon obj = new Req_Coupon();
        obj.coupon = coupon;
        obj.userId = m_userid;
        var JsonObj = JsonWriter.Serialize(obj);
        restManager.post((int)Req_Type.confirmCoupon, "confirmCoupon", JsonObj);
    }
    public void Req_userDataBackup(string data)//정보 백업
    {
        SelreDexRest restManager = SelreDexRest.Instance;
        restManager.OnDaeriResponse -= Ack_Result;
        restManager.OnDaeriResponse += Ack_Result;
        Req_DataBackup obj = new Req_DataBackup();
        // Reads the device UUID at call time instead of using m_userid.
        obj.uid = Native_Brige.GetUUID();
        // Save text becomes UTF-8 bytes, is encrypted, then is Base64-encoded so the ciphertext
        // fits in a JSON string; the userDataRestore branch of Ack_Result undoes these steps in
        // reverse order.
        byte[] enc_data = Encrypt.EncryptByteArray(System.Text.Encoding.UTF8.GetBytes(data));
        string b64_data = Convert.ToBase64String(enc_data);
        obj.data = b64_data;
        var JsonObj = JsonWriter.Serialize(obj);
        restManager.post((int)Req_Type.userDataBackup, "userDataBackup", JsonObj);
    }

    public void Req_userDataRestore(string uuid)//정보 가져오기
    {
        SelreDexRest restManager = SelreDexRest.Instance;
        restManager.OnDaeriResponse -= Ack_Result;
        restManager.OnDaeriResponse += Ack_Result;
        Req_DataRestore obj = new Req_DataRestore();
        // The uid is sent as given, so data backed up under another device's UUID can be fetched.
        obj.uid = uuid;
        var JsonObj = JsonWriter.Serialize(obj);
        restManager.post((int)Req_Type.userDataRestore, "userDataRestore", JsonObj);
    }

    /// <summary>
    /// Dispatches every Req_Type response by id. An id outside the enum, such as the time request's
    /// 1234, matches no case and does nothing beyond the detach check.
    /// </summary>
    public void Ack_Result(int id, string resJson)
    {
        SelreDexRest restManager = SelreDexRest.Instance;
        // 핸들러는 하나만 붙어 있으므로, 기다리는 요청이 남아 있으면 떼지 않는다
        if (restManager.PendingCount == 0)
            restManager.OnDaeriResponse -= Ack_Result;
        switch ((NetWorkManager.Req_Type)id)
        {            
            case Req_Type.getGooglePlayLoad:
                {
                    InAppPurchaser.Instance.isdeveloperPlayLoad = true;
                    Ack_DevPayLoad obj = JsonFx.Json.JsonReader.Deserialize<Ack_DevPayLoad>(resJson);
                    developer_PayLoad = obj.developerPayLoad;
                }
                break;
            case Req_Type.verifyGooglePayLoad:
                {
                    Loading.Instance.SetShow(false, LoadingType.Circle);
                    // A null or empty body counts as a failed check; the loading circle is hidden
                    // on both outcomes.
                    if (resJson == null || resJson.Length <= 0)
                    {
                        Debug.Log("영수증 체크 실패");
                    }
                    else
                    {
                        Debug.Log("영수증 체크 성공 : " + resJson);
                        Ack_Payload obj = JsonFx.Json.JsonReader.Deserialize<Ack_Payload>(resJson);
                        Debug.Log("Ack_Payload : "+ obj.ToString());
                        // Only a non-empty response reaches BuyOK, with the product id the server
                        // returns.
                        InAppPurchaser.Instance.BuyOK(obj.result.product_id);
                    }
                }
                break;
            case Req_Type.getMailList:
                {
                    Rev_mailList obj = JsonFx.Json.JsonReader.Deserialize<Rev_mailList>(resJson);
                    // For each mail, its item is parsed as a gold amount, its deletion is
                    // requested, and the gold is added and saved. int.Parse throws on non-numeric
                    // text, which stops the loop. Each delete reply comes back through this
                    // handler as delMail.
                    for (int i = 0; i < obj.result.Count; i++)
                    {
                        int giveitempoint = int.Parse(obj.result[i].item);
                        requestDeleteMail(obj.result[i].mailId);
                        GameManager.Instance.m_GameData.MyGold += giveitempoint;//임시 gold 지급
                        SecurityPlayerPrefs.SetInt("MyGold", GameManager.Instance.m_GameData.MyGold);
                    }
                }
                break;
            case Req_Type.sendMailList://보상 보내기
                {
                    Rev_sendMail obj = JsonFx.Json.JsonReader.Deserialize <Rev_sendMail>(resJson);
                }
                break;
            case Req_Type.delMail:
                {
                    Rev_delMail obj = JsonFx.Json.JsonReader.Deserialize<Rev_delMail>(resJson);
                }
                break;
            case Req_Type.confirmCoupon:
                {
                    Ack_Coupon Ack_coupon = JsonFx.Json.JsonReader.Deserialize<Ack_Coupon>(resJson);
                    // Detail 0 credits the coupon's item as gold and moves the popup; 1 to 3 write
                    // a localized message into the option popup's input field; any other value
                    // changes nothing.
                    switch(Ack_coupon.detail)
                    {
                        case 0://success;
                            GameManager.Instance.m_coupongold = int.Parse(Ack_coupon.item);
                            GameManager.Instance.m_coupongoldechk = true;

                            Popup_Manager.INSTANCE.popup_list[1].GetComponent<Parent_Pop>().MoveToBottom();
                            break;
                        case 1://no code;
                            Popup_Manager.INSTANCE.popup_list[1].GetComponent<OptionPop>().lb_InputField.text = Singleton<TableDataManager>.Instance.GetLocalizeText(183);
                            break;
                        case 2://expire;
                            Popup_Manager.INSTANCE.popup_list[1].GetComponent<OptionPop>().lb_InputField.text = Singleton<TableDataManager>.Instance.GetLocalizeText(189);
                            break;
                        case 3://usedcount;
                            Popup_Manager.INSTANCE.popup_list[1].GetComponent<OptionPop>().lb_InputField.text = Singleton<TableDataManager>.Instance.GetLocalizeText(182);
                            break;
                    }                    
                }
                break;
            case Req_Type.userDataBackup:
                {
                    Loading.Instance.SetShow(false, LoadingType.Circle);
                    Ack_DataBackup obj = JsonFx.Json.JsonReader.Deserialize<Ack_DataBackup>(resJson);
                    if (obj.success)
                    {
                        // The notice is skipped while popup_index is 2, 35 or 7; otherwise popup
                        // 33 is shown with the result text.
                        if(Popup_Manager.INSTANCE.popup_index != 2 && Popup_Manager.INSTANCE.popup_index != 35 && Popup_Manager.INSTANCE.popup_index != 7)
                        {
                            Popup_Manager.INSTANCE.popup_index = 33;
                            Popup_Manager.INSTANCE.popup_list[33].GetComponent<NoticePop>().notice_setting(Singleton<TableDataManager>.Instance.GetLocalizeText(192), null);
                            Popup_Manager.INSTANCE.Popup_Push();
                        }                        
                    }
                    else
                    {
                        //에러
                        if (Popup_Manager.INSTANCE.popup_index != 2 && Popup_Manager.INSTANCE.popup_index != 35 && Popup_Manager.INSTANCE.popup_index != 7)
                        {
                            Popup_Manager.INSTANCE.popup_index = 33;
                            // The failure notice appends the code 1013 to the localized message.
                            Popup_Manager.INSTANCE.popup_list[33].GetComponent<NoticePop>().notice_setting(Singleton<TableDataManager>.Instance.GetLocalizeText(193) + "1013", null);
                            Popup_Manager.INSTANCE.Popup_Push();
                        }                        
                    }
                }
                break;
            case Req_Type.userDataRestore:
                {
                    Loading.Instance.SetShow(false, LoadingType.Circle);
                    // Parsed with DataManager.Deserialize rather than JsonReader; a false success
                    // flag or a null detail both take the error path.
                    Ack_DataRestore obj = DataManager.Deserialize<Ack_DataRestore>(resJson);

                    if (obj.success && obj.detail!=null)
                    {
                        // Reverses the backup encoding: Base64 decode, then decrypt, then read the
                        // bytes as UTF-8 JSON.
                        byte[] b64_dec_data = Convert.FromBase64String(obj.detail);
                        byte[] enc_Data = Encrypt.DecryptByteArray(b64_dec_data);

                        string result = Encoding.UTF8.GetString(enc_Data);

                        // The whole GameData object is replaced and saved before the managers
                        // below read it to rebuild stages, world map and food trucks.
                        GameManager.Instance.m_GameData = JsonReader.Deserialize<GameData>(result);
                        GameManager.Instance.m_GameData.SaveData_PlayerPrefs();
                        // If the restored data is ad-free, the banner is removed right away.
                        if(GameManager.Instance.m_GameData.AdsFreeChk)
                        {
                            AdMob_Manager.Instance.AdMob_Banner_Destory();
                        }

                        StageItemManager.Instance.Init();
                        UI_WorldMap.Instance.MyDataSetting();
                        CarPortManager.Instance.MyFoodTruckSetting();

                        // Unlike the backup branch, the restore notice ignores the current
                        // popup_index.
                        Popup_Manager.INSTANCE.popup_index = 33;
                        Popup_Manager.INSTANCE.popup_list[33].GetComponent<NoticePop>().notice_setting(Singleton<TableDataManager>.Instance.GetLocalizeText(195), null);
                        Popup_Manager.INSTANCE.Popup_Push();
                    }
                    else
                    {
                        //error 
                        Popup_Manager.INSTANCE.popup_index = 33;
                        // Appends the code 1023 to the localized failure message.
                        Popup_Manager.INSTANCE.popup_list[33].GetComponent<NoticePop>().notice_setting(Singleton<TableDataManager>.Instance.GetLocalizeText(196) + "1023", null);
                        Popup_Manager.INSTANCE.Popup_Push();
                    }
                }
                break;
        }
    }


    public void GameQuit()
	{
		// Quitting goes through the native bridge rather than through Unity directly.
		Native_Brige.Application_Quit();
	}
}
