using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// The AdMob component on the object named AdMob: a bottom banner unless ads were bought away.
/// </summary>
public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    public string bannerAdUnitId;
    private BannerView bannerView;

    void Start()
    {
        if (PlayerPrefs.GetInt("RemoveAds") != 1)
        {
            bannerView = new BannerView(bannerAdUnitId, AdSize.Banner, AdPosition.Bottom);
            bannerView.LoadAd(new AdRequest.Builder().Build());
            bannerView.Show();
            AppControllerAds.isAdMobBannerShowing = true;
        }
    }

    public void HideAdmobBanner()
    {
        if (bannerView != null)
        {
            bannerView.Hide();
        }
        AppControllerAds.isAdMobBannerShowing = false;
    }
}
