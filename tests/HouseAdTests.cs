using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>GetSplashLink reads the plists (file URLs in the test's folder) and fills CrossPromotion.</summary>
public class HouseAdTests : GameTest
{
    private const string RedPng = "iVBORw0KGgoAAAANSUhEUgAAAAMAAAACCAYAAACddGYaAAAAEUlEQVR4nGP4z8DwH4YZkDkAm34L9XKwuTwAAAAASUVORK5CYII=";
    private const string BluePng = "iVBORw0KGgoAAAANSUhEUgAAAAIAAAAECAYAAACk7+45AAAAEElEQVR4nGNgYPj/H4JxMgAPIw/xo47JKQAAAABJRU5ErkJggg==";

    /// <summary>
    /// The plists and images are file URLs, so the fetches read from the test's folder.
    /// </summary>
    private string Url(string file) => new Uri(Path.Combine(Folder, file)).AbsoluteUri;

    private string Plist(string file, params (string key, object value)[] entries)
    {
        // Int values are written as integer entries and everything else as string entries, so
        // BannerRefreshTime arrives as the string "5".
        string body = string.Concat(entries.Select(e => "\n<key>" + e.key + "</key>" + (e.value is int i ? "<integer>" + i + "</integer>" : "<string>" + e.value + "</string>")));
        File.WriteAllText(Path.Combine(Folder, file), "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<plist version=\"1.0\">\n<dict>" + body + "</dict>\n</plist>\n");
        return Url(file);
    }

    /// <summary>Three games each; the middle one is the running app itself.</summary>
    private string Serve(bool bannerListReachable = true, bool firstImageReachable = true)
    {
        // This identifier matches Game1, so the expected lists hold only games a and c.
        Application.identifier = "com.example.learning";
        File.WriteAllBytes(Path.Combine(Folder, "red.png"), Convert.FromBase64String(RedPng));
        File.WriteAllBytes(Path.Combine(Folder, "blue.png"), Convert.FromBase64String(BluePng));
        string banner = Plist("banner.plist", ("NumberOfGames", 3), ("BannerRefreshTime", "5"),
            ("Game0", "com.example.a"), ("PortBannerImage0", Url("red.png")), ("landBannerImage0", Url("land-a.png")),
            ("Game1", "com.example.learning"), ("PortBannerImage1", Url("red.png")), ("landBannerImage1", Url("land-b.png")),
            ("Game2", "com.example.c"), ("PortBannerImage2", Url("blue.png")), ("landBannerImage2", Url("land-c.png")));
        // IntCrossPromoFirst of 1 is expected to come back as the "CPF" preference "1".
        string interstitial = Plist("int.plist", ("Repeat", 2), ("NumberOfGames", 3), ("IntCrossPromoFirst", 1),
            ("Game0", "com.example.a"), ("PortIntImage0", Url(firstImageReachable ? "red.png" : "missing.png")), ("landIntImage0", Url("red.png")),
            ("Game1", "com.example.learning"), ("PortIntImage1", Url("red.png")), ("landIntImage1", Url("red.png")),
            ("Game2", "com.example.c"), ("PortIntImage2", Url("blue.png")), ("landIntImage2", Url("blue.png")));
        // An unreachable banner list is given as a URL to a file that is never written.
        return Plist("main.plist", ("InterstitialLinks", interstitial), ("BannerLinks", bannerListReachable ? banner : Url("missing.plist")));
    }

    [Fact]
    public void PlistsFillTheListsAndTheInterstitialShowsClicksAndCloses()
    {
        CrossPromotion promo = Promo(false);
        string main = Serve();
        Script<GetSplashLink>("Links", g => g.mainPlistUrl = main);
        Script<QuitAPP>("Quit");
        EngineHost.Run(0.2f);

        // The running app's own entry is left out of every list, so three games become two.
        Assert.Equal(new object[] { "com.example.a", "com.example.c" }, CrossPromotion.bannerPackages.ToArray());
        Assert.Equal(new object[] { Url("red.png"), Url("blue.png") }, CrossPromotion.bannerLinks.ToArray());
        Assert.Equal(2, CrossPromotion.totalBannerLinks);
        Assert.Equal(new object[] { "com.example.a", "com.example.c" }, CrossPromotion.interstitialPackages.ToArray());
        Assert.Equal(2, CrossPromotion.totalInterstitialLinks);
        Assert.Equal(3, ((Sprite)CrossPromotion.interstitalLinks[0]).texture.width);
        Assert.Equal(4, ((Sprite)CrossPromotion.interstitalLinks[1]).texture.height);
        Assert.Equal(new Color(0, 0, 1, 1), Pixel(((Sprite)CrossPromotion.interstitalLinks[1]).texture, 1, 3));
        Assert.Equal("1", PlayerPrefs.GetString("CPF"));
        Assert.Equal(3, promo.bannerImage.sprite.texture.width);

        UtilityAds.ShowAds();
        Assert.True(promo.InterstitialShowing());
        Assert.Same(CrossPromotion.interstitalLinks[0], promo.interstitialImage.sprite);
        // Back is pressed while the house interstitial is showing, so the app must not quit.
        EngineHost.Key(KeyCode.Escape);
        Frames();
        Assert.False(Application.QuitRequested);
        promo.InterstitialClicked();
        Assert.False(promo.InterstitialShowing());
        Assert.Equal("market://details?id=com.example.a", Application.OpenedURL);

        UtilityAds.ShowAds();
        Assert.Same(CrossPromotion.interstitalLinks[1], promo.interstitialImage.sprite);
        promo.CloseInterstitial();
        Assert.False(promo.interstitialPanel.activeSelf);

        // Five seconds is the BannerRefreshTime. After it, the banner shows the next game, which
        // is told apart here by its texture width of 2.
        EngineHost.Run(5f);
        Assert.Equal(2, promo.bannerImage.sprite.texture.width);
        promo.BannerClicked();
        Assert.Equal("market://details?id=com.example.c", Application.OpenedURL);
    }

    [Fact]
    public void UnreachableMainPlistStartsNoFetchAndNoAdShows()
    {
        CrossPromotion promo = Promo(false);
        Script<GetSplashLink>("Links", g => g.mainPlistUrl = Url("nowhere.plist"));
        EngineHost.Run(0.2f);
        Assert.Empty(CrossPromotion.interstitalLinks);
        Assert.Empty(CrossPromotion.bannerLinks);
        // With the main plist unreachable, no fetch starts and the InterstitialLink key is never
        // written.
        Assert.False(PlayerPrefs.HasKey("InterstitialLink"));
        UtilityAds.ShowAds();
        Assert.False(promo.InterstitialShowing());
    }

    [Fact]
    public void MissingInterstitialImageDropsItsGame_TheNextGamesAdShowsAndOpensItsPage()
    {
        CrossPromotion promo = Promo(false);
        string main = Serve(firstImageReachable: false);
        Script<GetSplashLink>("Links", g => g.mainPlistUrl = main);
        EngineHost.Run(0.2f);
        // A game whose interstitial image cannot load is dropped from both the package list and
        // the count.
        Assert.Equal(new object[] { "com.example.c" }, CrossPromotion.interstitialPackages.ToArray());
        Assert.Equal(1, CrossPromotion.totalInterstitialLinks);

        UtilityAds.ShowAds();
        Assert.Equal(2, promo.interstitialImage.sprite.texture.width);
        promo.InterstitialClicked();
        Assert.Equal("market://details?id=com.example.c", Application.OpenedURL);
    }

    [Fact]
    public void FailingBannerListStillLoadsInterstitials_LandscapeTakesLandImages()
    {
        Promo(false);
        // This switches to landscape. The finally block restores portrait so that later tests
        // start in the default orientation.
        Utility.MobileSettings(Utility.landscape);
        try
        {
            Assert.Equal(16f / 9f, MainCamera.aspect, 4);
            string main = Serve(bannerListReachable: false);
            Script<GetSplashLink>("Links", g => g.mainPlistUrl = main);
            EngineHost.Run(0.2f);
            // A failed banner list still leaves both interstitials loaded.
            Assert.Empty(CrossPromotion.bannerLinks);
            Assert.Equal(2, CrossPromotion.interstitalLinks.Count);

            // Preferences survive NewStart. This second start serves a reachable banner list, and
            // in landscape the banner list takes the landBannerImage entries.
            NewStart("P-Splash");
            Promo(false);
            main = Serve();
            Script<GetSplashLink>("Links", g => g.mainPlistUrl = main);
            EngineHost.Run(0.2f);
            Assert.Equal(new object[] { Url("land-a.png"), Url("land-c.png") }, CrossPromotion.bannerLinks.ToArray());
        }
        finally { Screen.orientation = ScreenOrientation.Portrait; }
    }

    [Fact]
    public void ShowRateUsIsZeroOnTheFirstStartAndOneAfter()
    {
        Promo(false);
        Script<GetSplashLink>("Links", g => g.mainPlistUrl = Url("nowhere.plist"));
        Assert.Equal(0, PlayerPrefs.GetInt("ShowRateUS"));
        NewStart("P-Splash");
        Promo(false);
        Script<GetSplashLink>("Links", g => g.mainPlistUrl = Url("nowhere.plist"));
        // ShowRateUS is 0 on the first start and 1 on every start after it.
        Assert.Equal(1, PlayerPrefs.GetInt("ShowRateUS"));
    }
}
