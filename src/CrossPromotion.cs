using System.Collections;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// House ads for the publisher's other games, kept across scenes. GetSplashLink fills the static
/// lists: interstitial sprites with their packages, banner image URLs with theirs.
/// </summary>
public class CrossPromotion : MonoBehaviour
{
    public static CrossPromotion cp;
    public static ArrayList interstitalLinks = new ArrayList();
    public static ArrayList interstitialPackages = new ArrayList();
    public static ArrayList bannerLinks = new ArrayList();
    public static ArrayList bannerPackages = new ArrayList();
    public static int totalInterstitialLinks, totalBannerLinks;

    public GameObject interstitialPanel;
    public Image interstitialImage;
    public Image bannerImage;

    private int interstitialIndex;
    private bool interstitialReady;
    private bool interstitialShowing;
    private int bannerIndex;

    void Awake()
    {
        cp = this;
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// The device's package list cannot be read here, so only the running app counts as installed.
    /// </summary>
    public static bool IsAppInstalled(string package)
    {
        return package == Application.identifier;
    }

    public void RequestInterstitial()
    {
        interstitialReady = interstitalLinks.Count > 0;
    }

    public void ShowInterstitial()
    {
        if (!interstitialReady || interstitialShowing)
            return;
        interstitialImage.sprite = (Sprite)interstitalLinks[interstitialIndex % interstitalLinks.Count];
        interstitialPanel.SetActive(true);
        interstitialShowing = true;
        interstitialReady = false;
    }

    public bool InterstitialShowing()
    {
        return interstitialShowing;
    }

    public void InterstitialClicked()
    {
        Application.OpenURL("market://details?id=" + interstitialPackages[interstitialIndex % interstitialPackages.Count]);
        CloseInterstitial();
    }

    /// <summary>
    /// Closing readies the next image for the next ShowInterstitial.
    /// </summary>
    public void CloseInterstitial()
    {
        interstitialPanel.SetActive(false);
        interstitialShowing = false;
        interstitialIndex++;
        RequestInterstitial();
    }

    public void RequestBanner()
    {
        StartCoroutine(ShowBanners());
    }

    /// <summary>
    /// Shows the banner images in turn, each for the BannerRefreshTime that GetSplashLink stored.
    /// </summary>
    IEnumerator ShowBanners()
    {
        while (bannerLinks.Count > 0)
        {
            WWW www = new WWW((string)bannerLinks[bannerIndex]);
            yield return www;
            if (string.IsNullOrEmpty(www.error))
            {
                Texture2D texture = new Texture2D(1, 1);
                www.LoadImageIntoTexture(texture);
                bannerImage.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
                bannerImage.gameObject.SetActive(true);
            }
            yield return new WaitForSeconds(float.Parse(PlayerPrefs.GetString("BannerRefreshTime"), CultureInfo.InvariantCulture));
            bannerIndex = (bannerIndex + 1) % bannerLinks.Count;
        }
    }

    public void BannerClicked()
    {
        Application.OpenURL("market://details?id=" + bannerPackages[bannerIndex]);
    }
}
