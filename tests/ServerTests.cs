/*
 * Exercises NetWorkManager's server calls against Play.Server: mail at start-up and on request,
 * hot-time rewards from the server clock, verified purchases, coupons, encrypted backup and
 * restore, and quitting. Tests seed or read the server directly through Handle, trigger the client
 * call, run the engine loop briefly for the response, then check GameData, SecurityPlayerPrefs and
 * popup text. Play.Start(true) keeps the data folder, so the same device restarts, while
 * Play.Start() or ToWorldMap() begins a new device.
 */
using System;
using System.Text;
using GoogleMobileAds.Common;
using JsonFx.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

/// <summary> The server features of NetWorkManager, run from the start's scene against Play.Server. </summary>
public class ServerTests
{
    static string Mails(string user)
    {
        // Reads a user's mailbox straight from the server, up to 100 mails on page 1, as JSON
        // whose result array the tests count.
        return Play.Server.Handle("getMailList", "{\"userId\":\"" + user + "\",\"listCount\":100,\"page\":1}");
    }

    static string Notice()
    {
        return Popup_Manager.INSTANCE.popup_list[33].GetComponent<NoticePop>().lb_Notice.text;
    }

    static string Text(int id)
    {
        return Singleton<TableDataManager>.Instance.GetLocalizeText(id);
    }

    [Fact]
    public void StartUpTakesWaitingMailsAndSendPutsAMailInTheReceiversBox()
    {
        Play.Start();
        string device = SystemInfo.deviceUniqueIdentifier;
        int gold = GameManager.Instance.m_GameData.MyGold;
        // The item is a JSON string inside the JSON body, hence the double escaping.
        Play.Server.Handle("sendMail", "{\"reciverId\":\"" + device + "\",\"item\":\"{\\\"value\\\":30}\"}");
        Play.Server.Handle("sendMail", "{\"reciverId\":\"" + device + "\",\"item\":\"{\\\"value\\\":70}\"}");

        // Restarting on the same folder makes start-up take both mails: 30 + 70 = 100 gold, in
        // memory and in the saved prefs, and the box left empty.
        Play.Start(true);
        Assert.Equal(gold + 100, GameManager.Instance.m_GameData.MyGold);
        Assert.Equal(gold + 100, SecurityPlayerPrefs.GetInt("MyGold", 0));
        Assert.Empty(JObject.Parse(Mails(device))["result"]);

        int before = ((JArray)JObject.Parse(Mails("user1"))["result"]).Count;
        NetWorkManager.instance.requestSendMail();
        EngineLoop.Run(0.2f);
        JArray box = (JArray)JObject.Parse(Mails("user1"))["result"];
        Assert.Equal(before + 1, box.Count);
        Assert.Equal("100000", (string)box.Last["item"]);

        // two requests waiting at once: each response is taken, and once, so the mail's gold comes once
        Play.Server.Handle("sendMail", "{\"reciverId\":\"" + device + "\",\"item\":\"{\\\"value\\\":50}\"}");
        NetWorkManager.instance.requestSendMail();
        NetWorkManager.instance.requestGetMailList();
        // One 0.2 s run answers both requests; gold rises by the 50 once and user1's box grows by
        // one more mail.
        EngineLoop.Run(0.2f);
        Assert.Equal(gold + 150, GameManager.Instance.m_GameData.MyGold);
        Assert.Empty(JObject.Parse(Mails(device))["result"]);
        Assert.Equal(before + 2, ((JArray)JObject.Parse(Mails("user1"))["result"]).Count);
        Assert.Null(EngineLoop.LastException);
    }

    [Fact]
    public void ServerTimeGivesEachHotTimeOncePerDayAndANewDayResetsTheHours()
    {
        try
        {
            // a fresh device: the stored day (0) differs, 04:30 is the new-day first hour
            Play.Server.Now = new DateTime(2024, 3, 5, 4, 30, 0);
            Play.Start();
            Assert.True(GameManager.Instance.dailyrewardchk);
            // The stored day is the server date's day of the month, here 5, and the first hour is
            // marked taken.
            Assert.Equal(5, SecurityPlayerPrefs.GetInt("HotTimeDay", 0));
            Assert.Equal(1, SecurityPlayerPrefs.GetInt("HotTimeHour1", 0));

            // taken already
            Play.Start(true);
            Assert.False(GameManager.Instance.dailyrewardchk);

            // same day, second hour
            Play.Server.Now = new DateTime(2024, 3, 5, 11, 10, 0);
            Play.Start(true);
            Assert.True(GameManager.Instance.dailyrewardchk);
            Assert.Equal(1, SecurityPlayerPrefs.GetInt("HotTimeHour2", 0));

            // outside a hot time
            Play.Server.Now = new DateTime(2024, 3, 5, 8, 0, 0);
            Play.Start(true);
            Assert.False(GameManager.Instance.dailyrewardchk);

            // a new day stores the day and resets the hours: yesterday's first hour is given again
            Play.Server.Now = new DateTime(2024, 3, 6, 3, 30, 0);
            Play.Start(true);
            Assert.True(GameManager.Instance.dailyrewardchk);
            Assert.Equal(6, SecurityPlayerPrefs.GetInt("HotTimeDay", 0));
            Assert.Equal(1, SecurityPlayerPrefs.GetInt("HotTimeHour1", 0));
            // Reading with a default of 1 shows the second hour was written back as 0, not merely
            // left absent.
            Assert.Equal(0, SecurityPlayerPrefs.GetInt("HotTimeHour2", 1));

            // asked again in the same session: the new day is kept, so the hour is not given twice
            NetWorkManager.instance.requestGetCurrentTime();
            EngineLoop.Run(0.2f);
            Assert.False(GameManager.Instance.dailyrewardchk);
            Assert.Null(EngineLoop.LastException);
        }
        finally
        {
            // Restores the server clock so later tests run on the current time.
            Play.Server.Now = DateTime.Now;
        }
    }

    [Fact]
    public void PurchaseGrantsOnlyAPaidVerifiedProduct()
    {
        Play.Start();
        GameData data = GameManager.Instance.m_GameData;
        int gold = data.MyGold;
        try
        {
            // unpaid: the payload comes, nothing is granted
            InAppPurchaser.Instance.BuyProduct(ProductKind.gold_1);
            EngineLoop.Run(0.3f);
            // The unpaid purchase still gets a payload from the server, but no gold.
            Assert.True(InAppPurchaser.Instance.isdeveloperPlayLoad);
            Assert.False(string.IsNullOrEmpty(NetWorkManager.instance.developer_PayLoad));
            Assert.Equal(gold, data.MyGold);

            // paid
            BillingStandIn.PayNextPurchase();
            InAppPurchaser.Instance.BuyProduct(ProductKind.gold_1);
            EngineLoop.Run(0.3f);
            // The expected grant is the gold in the shop table row whose id is the product's
            // value.
            gold += Singleton<TableDataManager>.Instance.m_Shop.Find(r => r.id == (int)ProductKind.gold_1).gold;
            Assert.Equal(gold, data.MyGold);
            Assert.Equal(gold, SecurityPlayerPrefs.GetInt("MyGold", 0));

            // a receipt whose payload the server never issued is refused
            BillingStandIn.PayNextPurchase();
            NetWorkManager.instance.Req_verifyGooglePayLoad(BillingStandIn.Purchase("gold_1", "never-issued"));
            EngineLoop.Run(0.3f);
            Assert.Equal(gold, data.MyGold);

            // ads-free
            BillingStandIn.PayNextPurchase();
            InAppPurchaser.Instance.BuyProduct(ProductKind.free_ads);
            EngineLoop.Run(0.3f);
            Assert.True(data.AdsFreeChk);
            Assert.Equal(1, SecurityPlayerPrefs.GetInt("AdsFreeChk", 0));
            // Buying ads-free also destroys the banner, besides setting the flag and pref.
            Assert.True(((NativeExpressAdClientStandIn)AdMob_Manager.Instance.m_Banner).Destroyed);
            Assert.Null(EngineLoop.LastException);
        }
        finally
        {
            BillingStandIn.Purchase("none", null); // leaves no paid purchase behind
        }
    }

    /// <summary>
    /// textId 0 means success: 100 coupon gold and the option popup closed. Otherwise the input
    /// field shows that localized text and the popup stays open.
    /// </summary>
    [Theory]
    [InlineData("GOLD100", 0)]
    [InlineData("NOCODE", 183)]
    [InlineData("OLD300", 189)]
    [InlineData("ONCE500", 182)]
    public void CouponGivesGoldOrShowsWhyNot(string code, int textId)
    {
        Play.Start();
        if (textId == 182)
            Play.Server.Handle("confirmCoupon", "{\"coupon\":\"ONCE500\",\"userId\":\"other\"}");
        GameObject option = Popup_Manager.INSTANCE.popup_list[1];
        // The popup is opened by hand because the coupon answer either closes it or writes into
        // it.
        option.SetActive(true);
        NetWorkManager.instance.Req_confirmCoupon(code);
        EngineLoop.Run(0.2f);
        if (textId == 0)
        {
            Assert.Equal(100, GameManager.Instance.m_coupongold);
            Assert.False(option.activeSelf);
        }
        else
        {
            Assert.Equal(Text(textId), option.GetComponent<OptionPop>().lb_InputField.text);
            Assert.True(option.activeSelf);
        }
        Assert.Null(EngineLoop.LastException);
    }

    [Fact]
    public void BackupStoresEncryptedDataAndRestoreRebuildsTheGame()
    {
        Play.ToWorldMap();
        string uid = SystemInfo.deviceUniqueIdentifier;
        GameData data = GameManager.Instance.m_GameData;
        data.MyGold = 777;
        data.CurrentStage = 3;
        data.MyFoodTruckData = new myfoodtruckdata();
        data.MyFoodTruckData.m_MyFoodTruckGrade = 4;
        // The backup is GameData serialized by JsonFx; the server holds it as Base64 of encrypted
        // bytes, which must differ from the JSON yet decrypt back to it exactly.
        string json = JsonWriter.Serialize(data);
        NetWorkManager.instance.Req_userDataBackup(json);
        EngineLoop.Run(0.2f);
        Assert.Equal(Text(192), Notice());
        string stored = (string)JObject.Parse(Play.Server.Handle("userDataRestore", "{\"uid\":\"" + uid + "\"}"))["detail"];
        byte[] bytes = Convert.FromBase64String(stored);
        Assert.NotEqual(json, Encoding.UTF8.GetString(bytes));
        Assert.Equal(json, Encoding.UTF8.GetString(Encrypt.DecryptByteArray(bytes)));

        // another device
        Play.ToWorldMap();
        // A new data folder, so the 777 gold can only come from the restore.
        Assert.NotEqual(777, GameManager.Instance.m_GameData.MyGold);
        NetWorkManager.instance.Req_userDataRestore(uid);
        EngineLoop.Run(0.2f);
        Assert.Equal(777, GameManager.Instance.m_GameData.MyGold);
        Assert.Equal(777, SecurityPlayerPrefs.GetInt("MyGold", 0));
        // The restore reaches past GameData into the stage count, the world-map gold label and the
        // truck icon, whose sprite name follows the grade: 4 gives truck4.
        Assert.Equal(3, StageItemManager.Instance.TotalnowStage);
        Assert.Equal("777", UI_WorldMap.Instance.m_lbGold.text);
        Assert.Equal("truck4", CarPortManager.Instance.m_Truck.m_sprIcon.spriteName);
        Assert.Equal(Text(195), Notice());
        Assert.True(Popup_Manager.INSTANCE.popup_list[33].activeSelf);

        NetWorkManager.instance.Req_userDataRestore("nothing-stored");
        EngineLoop.Run(0.2f);
        // An id with nothing stored shows text 196 with a code appended.
        Assert.Equal(Text(196) + "1023", Notice());
        Assert.Null(EngineLoop.LastException);
    }

    [Fact]
    public void GameQuitEndsTheProgram()
    {
        Play.Start();
        NetWorkManager.instance.GameQuit();
        Assert.True(EngineLoop.QuitRequested);
        // After GameQuit has set the quit flag, the next command answers false.
        Assert.False(Program.Command("wait 0.1"));
    }
}
