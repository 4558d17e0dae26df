/*
 * Exercises the menu's activity handlers, the store panel pages, in-app purchases and the
 * PlayerPrefs Unlock keys that tie them together. Locked and KeyOfNumber are the tables the tests
 * loop over. A locked handler opens StorePanel at its page until its key is 1, and a purchase by
 * number stores the matching key. Billing creates the ad and billing scripts, Buy creates and
 * clicks an InAppPurchased, and StoreStandIn.PayNext lets the next named purchase succeed.
 * NewStart begins again in a given scene between phases.
 */
using System.Linq;
using OnePF;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Activity selection and locks, purchases, store panels and the full game.</summary>
public class StoreTests : GameTest
{
    /// <summary>The locked activities: handler, Unlock key, store page, scene.</summary>
    private static readonly (string handler, string key, int page, string scene)[] Locked =
    {
        ("twinkle", "Unlocktwinkle", 13, "twinkle"), ("seasons", "UnlockSeasons", 0, "seasons"),
        ("colors", "UnlockColors", 1, "colors"), ("sounds", "UnlockSounds", 2, "sounds"),
        ("fillwords", "UnlockFillWords", 3, "fillwords"), ("sums", "UnlockSums", 4, "sums"),
        ("bodyparts", "UnlockBodyParts", 5, "bodyparts"), ("paint", "UnlockPaint", 6, "paint"),
        ("findObjects", "UnlockfindObject", 7, "findObjects"), ("sentences", "UnlockSentences", 8, "sentences"),
        ("tracing", "Unlocktracing", 9, "tracing"), ("bucklemyshoe", "UnlockBuckleShoe", 10, "bucklemyshoe"),
        ("humptydumptyrhyme", "UnlockHumpty", 11, "humptydumpty"), ("itsybitsySpider", "UnlockSpider", 12, "itsybitsySpider"),
    };

    /// <summary>InAppPurchased.inappNumber 1..15: the Unlock key its purchase stores.</summary>
    private static readonly string[] KeyOfNumber =
    {
        null, "UnlockFullGame", "UnlockSeasons", "UnlockColors", "UnlockSounds", "UnlockFillWords", "UnlockSums", "UnlockBodyParts",
        "UnlockPaint", "UnlockfindObject", "UnlockSentences", "Unlocktracing", "UnlockBuckleShoe", "UnlockHumpty", "UnlockSpider", "Unlocktwinkle",
    };

    /// <summary>
    /// Builds a hidden store panel with pages 0 to 14: the Locked pages 0 to 13 plus page 14, which
    /// the full game uses. The returned menu's Panel points at it.
    /// </summary>
    private changeScene Menu(out GameObject panel)
    {
        GameObject store = Make("StorePanel", null, false);
        store.AddComponent<ScrollSnapRectStore>();
        for (int i = 0; i < 15; i++) Make("Page" + i, store);
        panel = store;
        return Script<changeScene>("Menu", m => m.Panel = store);
    }

    [Fact]
    public void OpenActivitiesLoadTheirScenes()
    {
        (string handler, string scene)[] open =
        {
            ("Abc", "abc"), ("OneTwoThree", "one"), ("fill_letters", "fill_letters"), ("matching", "matching"), ("months", "months"),
            ("shapes", "shapes"), ("words", "words"), ("rhymesSelectionScreen", "rhymesSelectionScreen"), ("babyrhyme", "babybaby"),
        };
        // handpoint is set to 3 first, and after the open activities it must read 0.
        PlayerPrefs.SetInt("handpoint", 3);
        foreach ((string handler, string scene) in open)
        {
            typeof(changeScene).GetMethod(handler).Invoke(Menu(out _), null);
            Frames();
            Assert.Equal(scene, ActiveScene);
        }
        Assert.Equal(0, PlayerPrefs.GetInt("handpoint"));
    }

    [Fact]
    public void LockedActivitiesOpenTheStoreAtTheirPageAndLoadOnceUnlocked()
    {
        // With its key unset, a locked handler stays in test and shows only its own page. Once the
        // key is 1, it hides the lock image passed to it and loads its scene; for example
        // humptydumptyrhyme loads humptydumpty.
        foreach ((string handler, string key, int page, string scene) in Locked)
        {
            changeScene menu = Menu(out GameObject panel);
            GameObject lockImage = Make("Lock");
            typeof(changeScene).GetMethod(handler).Invoke(menu, new object[] { lockImage });
            Frames();
            Assert.Equal("test", ActiveScene);
            Assert.True(panel.activeSelf, handler);
            for (int i = 0; i < 15; i++) Assert.Equal(i == page, panel.transform.GetChild(i).gameObject.activeSelf);

            // The key is set before a fresh menu is made, so the unlocked path is taken.
            PlayerPrefs.SetInt(key, 1);
            typeof(changeScene).GetMethod(handler).Invoke(Menu(out _), new object[] { lockImage });
            Assert.False(lockImage.activeSelf);
            Frames();
            Assert.Equal(scene, ActiveScene);
            // Returns to test so the next entry starts from the same scene.
            NewStart("test");
        }
    }

    [Fact]
    public void FullGameStorePageHomeAndSelectionScreenAds()
    {
        changeScene menu = Menu(out GameObject panel);
        // FullGamePurchasing shows page 14 and not page 0, and CloseStoreDialouge hides the whole
        // panel.
        menu.FullGamePurchasing();
        Assert.True(panel.transform.GetChild(14).gameObject.activeSelf);
        Assert.False(panel.transform.GetChild(0).gameObject.activeSelf);
        menu.CloseStoreDialouge();
        Assert.False(panel.activeSelf);

        // home shows an interstitial before mainmenu loads.
        CrossPromotion promo = Promo();
        menu.home();
        Assert.True(promo.InterstitialShowing());
        Frames();
        Assert.Equal("mainmenu", ActiveScene);

        promo.CloseInterstitial();
        // The first selectionscreen(true) call shows no ad. The second does and leaves ad at 1.
        menu.selectionscreen(true);
        Assert.False(promo.InterstitialShowing());
        menu.selectionscreen(true);
        Assert.True(promo.InterstitialShowing());
        Assert.Equal(1, PlayerPrefs.GetInt("ad"));
        promo.CloseInterstitial();

        NewStart("test");
        promo = Promo();
        // After a fresh start, selectionscreen(false) shows an interstitial straight away and
        // loads selectionscreen.
        Script<changeScene>("Menu").selectionscreen(false);
        Assert.True(promo.InterstitialShowing());
        Frames();
        Assert.Equal("selectionscreen", ActiveScene);
    }

    /// <summary>
    /// The AdMob script is created before billing, and Frames lets both set up before any purchase.
    /// </summary>
    private static InAppBtn Billing()
    {
        Script<GoogleMobileAdsDemoScript>("AdMob");
        InAppBtn billing = Script<InAppBtn>("OpenIAB");
        Frames();
        return billing;
    }

    /// <summary>
    /// The SpriteRenderer and BoxCollider2D let the premium test check hiding. Passing click false
    /// only creates the button.
    /// </summary>
    private static InAppPurchased Buy(int number, bool click = true)
    {
        InAppPurchased button = Script<InAppPurchased>("Buy" + number, b =>
        {
            b.gameObject.AddComponent<SpriteRenderer>();
            b.gameObject.AddComponent<BoxCollider2D>();
            b.inappNumber = number;
        });
        if (click) button.Clicked();
        return button;
    }

    [Fact]
    public void UnpaidPurchasesUnlockNothing_PaidOnesStoreTheirKeyAndAreConsumed()
    {
        InAppBtn billing = Billing();
        Assert.True(AppControllerAds.isAdMobBannerShowing);
        // Unpaid purchases 1 to 15 leave their key at 0 and set a "Purchase Failed" label.
        for (int n = 1; n <= 15; n++)
        {
            Buy(n);
            Assert.Equal(0, PlayerPrefs.GetInt(KeyOfNumber[n]));
            Assert.StartsWith("Purchase Failed", Get<string>(billing, "_label"));
        }
        // Paying pN first makes purchase N store its key and consume pN. RemoveAds stays 0
        // throughout.
        for (int n = 1; n <= 15; n++)
        {
            StoreStandIn.PayNext("p" + n);
            Buy(n);
            Assert.Equal(1, PlayerPrefs.GetInt(KeyOfNumber[n]));
            Assert.Equal("CONSUMED: Purchase: p" + n, Get<string>(billing, "_label"));
        }
        Assert.Equal(0, PlayerPrefs.GetInt("RemoveAds"));
    }

    [Fact]
    public void PremiumPackRemovesAdsAndIsRestoredFromTheInventoryOnTheNextStart()
    {
        Billing();
        // Number 0 is the premium pack, and its first, unpaid click sets nothing.
        InAppPurchased premium = Buy(0);
        Assert.Equal(0, PlayerPrefs.GetInt("RemoveAds"));
        StoreStandIn.PayNext("premium_pack");
        premium.Clicked();
        Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds"));
        Assert.False(AppControllerAds.isAdMobBannerShowing);
        // Switching the object off and on makes it hide its renderer and collider now that ads are
        // removed.
        premium.gameObject.SetActive(false);
        premium.gameObject.SetActive(true);
        Assert.False(premium.GetComponent<SpriteRenderer>().enabled);
        Assert.False(premium.GetComponent<Collider2D>().enabled);

        // A second premium purchase is reported as PURCHASED, not CONSUMED.
        StoreStandIn.PayNext("premium_pack");
        premium.Clicked();
        Assert.Equal("PURCHASED:Purchase: premium_pack", Get<string>(GameObject.Find("OpenIAB").GetComponent<InAppBtn>(), "_label"));

        // On the next start with RemoveAds deleted, billing restores it from the inventory, and an
        // already created button hides after a frame. After StoreStandIn.Reset nothing is
        // restored.
        NewStart("mainmenu");
        PlayerPrefs.DeleteKey("RemoveAds");
        InAppPurchased shown = Buy(1, false);
        Billing();
        Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds"));
        Assert.False(AppControllerAds.isAdMobBannerShowing);
        Frames();
        Assert.False(shown.GetComponent<SpriteRenderer>().enabled);

        StoreStandIn.Reset();
        NewStart("mainmenu");
        Billing();
        Assert.Equal(0, PlayerPrefs.GetInt("RemoveAds"));
    }

    [Fact]
    public void BuyHidesItsPanelOnlyOnceItsKeyIsOne()
    {
        appPurchases store = Script<appPurchases>("Store");
        // There are 14 Buy methods other than BuyOneItem, each taking a panel. Each keeps its
        // panel active until all Locked keys are 1, and then hides it.
        var buys = typeof(appPurchases).GetMethods().Where(m => m.Name.StartsWith("Buy") && m.Name != "BuyOneItem").ToArray();
        Assert.Equal(14, buys.Length);
        foreach (var buy in buys)
        {
            GameObject panel = Make("Panel");
            buy.Invoke(store, new object[] { panel });
            Assert.True(panel.activeSelf, buy.Name);
        }
        foreach ((string _, string key, int _, string _) in Locked) PlayerPrefs.SetInt(key, 1);
        foreach (var buy in buys)
        {
            GameObject panel = Make("Panel");
            buy.Invoke(store, new object[] { panel });
            Assert.False(panel.activeSelf, buy.Name);
        }

        // BuyOneItem shows the item and CancelPurchase hides it.
        GameObject item = Make("Item", null, false);
        store.BuyOneItem(item);
        Assert.True(item.activeSelf);
        store.CancelPurchase(item);
        Assert.False(item.activeSelf);
    }

    [Fact]
    public void FullGameWritesEveryKeyAndOwningEveryKeySetsFullGame()
    {
        appPurchases store = Script<appPurchases>("Store");
        GameObject panel = Make("Panel");
        // With UnlockFullGame at 0, FullGame keeps the panel and writes no key. With it at 1,
        // FullGame hides the panel and sets every Locked key.
        store.FullGame(panel);
        Assert.True(panel.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("UnlockSums"));
        PlayerPrefs.SetInt("UnlockFullGame", 1);
        store.FullGame(panel);
        Assert.False(panel.activeSelf);
        foreach ((string _, string key, int _, string _) in Locked) Assert.Equal(1, PlayerPrefs.GetInt(key));

        // For both appPurchases and unlock, 13 of the 14 keys leave UnlockFullGame at 0. Setting
        // Unlocktwinkle as well turns it to 1 a frame later.
        foreach (System.Type sync in new[] { typeof(appPurchases), typeof(unlock) })
        {
            NewStart("test");
            PlayerPrefs.DeleteAll();
            Make("Sync").AddComponent(sync);
            foreach ((string _, string key, int _, string _) in Locked.Skip(1)) PlayerPrefs.SetInt(key, 1);
            Frames();
            Assert.Equal(0, PlayerPrefs.GetInt("UnlockFullGame"));
            PlayerPrefs.SetInt(Locked[0].key, 1);
            Frames();
            Assert.Equal(1, PlayerPrefs.GetInt("UnlockFullGame"));
        }

        // The unlock component from the last pass is still present. UnlockFullGame alone sets
        // every Locked key back to 1 after a frame.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("UnlockFullGame", 1);
        Frames();
        foreach ((string _, string key, int _, string _) in Locked) Assert.Equal(1, PlayerPrefs.GetInt(key));
    }

    [Fact]
    public void PurchasedItemsGreyOutAndCoinsAddUp()
    {
        // After UnlockSums becomes 1, a later frame makes the button non-interactable and swaps in
        // the bought sprite.
        Button button = Make("BuySums").AddComponent<Button>();
        button.gameObject.AddComponent<Image>();
        Sprite bought = MakeSprite("bought");
        Script<DisablePurchasedItems>("Disable", d => { d.ObjectName = "UnlockSums"; d.button = button; d.Purchased = bought; });
        Frames();
        Assert.True(button.interactable);
        PlayerPrefs.SetInt("UnlockSums", 1);
        Frames();
        Assert.False(button.interactable);
        Assert.Same(bought, button.GetComponent<Image>().sprite);

        // Coins add up, 50 + 20 = 70. PurchasedAmount holds only the last amount, 20, and
        // Purchased is 1. LevelUnlockedInAPP stores 3 under inApp.
        Data.CoinsAddition(50);
        Data.CoinsAddition(20);
        Assert.Equal(70, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(20, PlayerPrefs.GetInt("PurchasedAmount"));
        Assert.Equal(1, PlayerPrefs.GetInt("Purchased"));
        Data.LevelUnlockedInAPP(3);
        Assert.Equal(3, PlayerPrefs.GetInt("inApp"));
    }
}
