/*
 * Runs a purchase in steps. BuyProduct asks the server for a payload using the product's id and
 * price, and a coroutine waits frame by frame until isdeveloperPlayLoad turns true. It then buys
 * with that payload and sends any receipt for verification. BuyOK grants a verified product:
 * either ad removal or the shop table's gold.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// 인앱 결제: 서버 페이로드 요청 -> 결제 -> 영수증 검증 -> 지급
/// </summary>
public class InAppPurchaser : MonoBehaviour
{
    public static InAppPurchaser Instance;

    /// <summary> 서버에서 developer payload 를 받았는지 </summary>
    public bool isdeveloperPlayLoad;

    void Awake()
    {
        Instance = this;
    }

    public void BuyProduct(ProductKind kind)
    {
        // The flag is cleared first so that one left true by an earlier purchase cannot end the
        // wait before this payload arrives.
        isdeveloperPlayLoad = false;
        NetWorkManager.instance.Req_getGooglePayLoad((int)kind, GetShop(kind).price);
        StartCoroutine(Co_Buy(kind));
    }

    IEnumerator Co_Buy(ProductKind kind)
    {
        // 페이로드를 받을 때까지 대기
        while (!isdeveloperPlayLoad)
            yield return null;

        string receipt = BillingStandIn.Purchase(kind.ToString(), NetWorkManager.instance.developer_PayLoad);
        if (receipt != null)
            NetWorkManager.instance.Req_verifyGooglePayLoad(receipt);
    }

    /// <summary> 검증된 상품 지급 </summary>
    public void BuyOK(string productId)
    {
        // productId must be a ProductKind name, as sent by kind.ToString(); Enum.Parse throws on
        // any other.
        ProductKind kind = (ProductKind)Enum.Parse(typeof(ProductKind), productId);
        GameData data = GameManager.Instance.m_GameData;
        if (kind == ProductKind.free_ads)
        {
            data.AdsFreeChk = true;
            SecurityPlayerPrefs.SetInt("AdsFreeChk", 1);
            AdMob_Manager.Instance.AdMob_Banner_Destory();
        }
        else
        {
            data.MyGold += GetShop(kind).gold;
            SecurityPlayerPrefs.SetInt("MyGold", data.MyGold);
        }
    }

    /// <summary>
    /// Returns the shop row whose id equals the enum's integer value, or null when none does.
    /// </summary>
    ShopTable GetShop(ProductKind kind)
    {
        List<ShopTable> shop = Singleton<TableDataManager>.Instance.m_Shop;
        for (int i = 0; i < shop.Count; i++)
        {
            if (shop[i].id == (int)kind)
                return shop[i];
        }
        return null;
    }
}
