/*
 * Creates an interstitial and a bottom banner ad when Init is called, requests one ad for each,
 * and logs every load through one shared handler; the banner can later be removed after an ad-free
 * purchase.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

/// <summary>
/// 전면 광고와 배너
/// </summary>
public class AdMob_Manager : MonoBehaviour
{
    public static AdMob_Manager Instance;

    const string INTERSTITIAL_ID = "interstitial";
    const string BANNER_ID = "banner";

    public IInterstitialClient m_Interstitial;
    public INativeExpressAdClient m_Banner;

    void Awake()
    {
        Instance = this;
    }

    /// <summary> 전면 광고와 배너를 만들고 불러온다 </summary>
    public void Init()
    {
        m_Interstitial = new InterstitialClientStandIn();
        // The handler is attached before LoadAd so that a load which completes at once is still
        // logged.
        m_Interstitial.OnAdLoaded += OnAdLoaded;
        m_Interstitial.CreateInterstitialAd(INTERSTITIAL_ID);
        m_Interstitial.LoadAd(new AdRequest.Builder().Build());

        m_Banner = new NativeExpressAdClientStandIn();
        m_Banner.OnAdLoaded += OnAdLoaded;
        m_Banner.CreateNativeExpressAdView(BANNER_ID, AdSize.Banner, AdPosition.Bottom);
        m_Banner.LoadAd(new AdRequest.Builder().Build());
    }

    /// <summary> 광고 제거 구매(복원) 때. 광고 없이 시작했으면 배너가 없다. </summary>
    public void AdMob_Banner_Destory()
    {
        if (m_Banner != null)
            m_Banner.DestroyNativeExpressAdView();
    }

    /// <summary>
    /// Both ads report here, and sender tells which one loaded.
    /// </summary>
    void OnAdLoaded(object sender, System.EventArgs args)
    {
        Debug.Log("AdMob loaded : " + sender);
    }
}
