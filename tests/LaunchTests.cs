/*
 * Drives the start-up and menu scripts through the GameTest helpers and checks what they change:
 * the active scene, PlayerPrefs keys, audio state and static flags. Each test builds its objects
 * by name, advances simulated time with EngineHost.Run or Frames, and sends input with Tap, Stroke
 * or EngineHost.Key. Several tests depend on state that outlives a single script instance, such as
 * PlayerPrefs keys, AppController flags and static counters like dialogclose.no. Those tests set
 * that state before the scripts read it.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>Splash and launch, into the games, settings, dialogs, quit, rate us.</summary>
public class LaunchTests : GameTest
{
    [Fact]
    public void SplashLogoFadesAndMainMenuLoadsAfterFourAndAHalfSeconds()
    {
        Image logo = Make("Logo").AddComponent<Image>();
        Script<splashScreen>("Splash", s => s.logo = logo);
        // The three waits bracket the 4.5 second load. After 1.55 s the logo is fully transparent.
        // After 1.55 + 2.85 = 4.4 s it is between 0.5 and 0.6 opaque and the scene is unchanged.
        // After another 0.15 s, at 4.55 s, mainmenu has loaded.
        EngineHost.Run(1.55f);
        Assert.Equal(0f, logo.canvasRenderer.GetAlpha());
        EngineHost.Run(2.85f);
        Assert.InRange(logo.canvasRenderer.GetAlpha(), 0.5f, 0.6f);
        Assert.Equal("test", ActiveScene);
        EngineHost.Run(0.15f);
        Assert.Equal("mainmenu", ActiveScene);
    }

    [Fact]
    public void NextKeptAcrossLoads_PutsFaderUnderCanvas_LoadsMenuAsyncAndHidesItsSprite()
    {
        GameObject canvas = Make("Canvas");
        // splashTimer is a 2 second timer that ends by loading mainMenuName; the SpriteRenderer is
        // added so the test can see the script hide it.
        next splash = Script<next>("Splash", n => { n.gameObject.AddComponent<SpriteRenderer>(); n.splashTimer = 2f; n.mainMenuName = "mainmenu"; });
        Frames();
        // LoadNextScene is static and takes the scene to load; the Fadein instance must appear as
        // the first child of the Canvas made above.
        next.LoadNextScene("menu-now");
        Assert.Equal("Fadein(Clone)", canvas.transform.GetChild(0).name);
        // Two frames let the asynchronous load finish. The splash object must still exist after
        // the load, which shows it is kept across loads, while its sprite is turned off.
        Frames(2);
        Assert.Equal("menu-now", ActiveScene);
        Assert.True(splash);
        Assert.False(splash.GetComponent<SpriteRenderer>().enabled);

        // Frames(2) plus 1.9 s stays under the 2 second timer. A new Canvas is made in the loaded
        // scene before the extra 0.2 s carries the timer past 2 s and mainmenu loads.
        EngineHost.Run(1.9f);
        Assert.Equal("menu-now", ActiveScene);
        Make("Canvas");
        EngineHost.Run(0.2f);
        Assert.Equal("mainmenu", ActiveScene);
    }

    [Fact]
    public void SplashSceneLoadsBuildIndexOneAndSkipSplashLoadsMainMenu()
    {
        // The build list is replaced so that index 0 is consent and index 1 is P-Splash; the
        // splash script loads index 1, so both the scene name and Application.loadedLevel must
        // match it.
        SceneManager.BuildScenes.Clear();
        SceneManager.BuildScenes.AddRange(new[] { "consent", "P-Splash" });
        // scene is reached through SendMessage by its string name, so renaming that method breaks
        // this call without any compile error.
        Script<splashscene>("Splash").gameObject.SendMessage("scene");
        Frames();
        Assert.Equal("P-Splash", ActiveScene);
        Assert.Equal(1, Application.loadedLevel);

        // SkipSplash loads mainmenu directly.
        Script<tower_next>("Skip").SkipSplash();
        Frames();
        Assert.Equal("mainmenu", ActiveScene);
    }

    [Fact]
    public void SplashCountsLaunchesUpToTwoGrantsKeysAndClearsAd()
    {
        // Three launches show the counter's cap: launch 1 stores rateus = 1, and launches 2 and 3
        // both store 2. Each launch also sets every key in to_unlock to 1 and deletes the ad key
        // that was set just before.
        for (int launch = 1; launch <= 3; launch++)
        {
            NewStart("P-Splash");
            PlayerPrefs.SetInt("ad", 1);
            Script<rateus_show>("Rate", r => { r.splash = true; r.to_unlock = new[] { "UnlockSums", "UnlockColors" }; });
            Frames();
            Assert.Equal(launch == 1 ? 1 : 2, PlayerPrefs.GetInt("rateus"));
            Assert.Equal(1, PlayerPrefs.GetInt("UnlockSums"));
            Assert.Equal(1, PlayerPrefs.GetInt("UnlockColors"));
            Assert.False(PlayerPrefs.HasKey("ad"));
        }
    }

    [Fact]
    public void MusicStartsOncePerRunOnlyWhileMusicIsOn()
    {
        // SoundInit adds its own AudioSource and starts SoundClip looping immediately, before any
        // frame runs.
        SoundInit first = Script<SoundInit>("Music", s => s.SoundClip = Clip("theme"));
        AudioSource music = first.GetComponent<AudioSource>();
        Assert.True(music.isPlaying && music.loop);
        Assert.Equal("theme", music.clip.name);
        Frames();
        // After a scene load the first instance still exists, and a second SoundInit gets no
        // AudioSource, so the theme is started only once per run.
        SceneManager.LoadScene("mainmenu");
        Frames();
        Assert.True(first);
        Assert.Null(Script<SoundInit>("Music").GetComponent<AudioSource>());

        // After a fresh start with AppController.isMusic false, SoundInit neither adds a source
        // nor sets AudioBegin.
        NewStart("P-Splash");
        AppController.isMusic = false;
        Assert.Null(Script<SoundInit>("Music").GetComponent<AudioSource>());
        Assert.False(SoundInit.AudioBegin);
    }

    [Fact]
    public void PlayButtonTouchLoadsSelectionScreenUnlessADialogueIsOpen()
    {
        // The button accepts touches at (1, 1), but while a Dialogueoff object is active the tap
        // is blocked.
        Touchable<playbutton>("Play", new Vector3(1, 1, 0));
        GameObject dialogue = Script<Dialogueoff>("Dialogue").gameObject;
        Tap(new Vector3(1, 1, 0));
        Assert.Equal("test", ActiveScene);

        // With the dialogue hidden, a tap at (3, 3) misses the button and changes nothing; only a
        // tap on the button loads selectionScreen.
        dialogue.SetActive(false);
        Tap(new Vector3(3, 3, 0));
        Assert.Equal("test", ActiveScene);
        Tap(new Vector3(1, 1, 0));
        Assert.Equal("selectionScreen", ActiveScene);
    }

    [Fact]
    public void PlayPressedShowsAnAdFromTheSecondPressOn()
    {
        CrossPromotion promo = Promo();
        play_btn play = Script<play_btn>("Play");
        // The first press loads selectionScreen without storing the ad key or showing the
        // interstitial.
        play.pressed();
        Assert.False(PlayerPrefs.HasKey("ad"));
        Assert.False(promo.InterstitialShowing());
        Frames();
        Assert.Equal("selectionScreen", ActiveScene);

        // A new play_btn instance makes the second press, so the press count must be kept outside
        // the instance. This press stores ad = 1 and shows the promotion's interstitial.
        Script<play_btn>("Play").pressed();
        Assert.Equal(1, PlayerPrefs.GetInt("ad"));
        Assert.True(promo.InterstitialShowing());
    }

    [Fact]
    public void MusicAndSoundTogglesStoreAndAreRestoredOnTheNextStart()
    {
        // In these keys 1 means off. One click on each toggle stores music = 1 and sound = 1,
        // stops the AudioSource, shows the Off child and sets the listener volume to 0.
        MusicOn music = Settings<MusicOn>("Music");
        SoundOn sound = Settings<SoundOn>("Sound");
        music.GetComponent<AudioSource>().Play();
        music.Clicked();
        sound.Clicked();
        Assert.Equal(1, PlayerPrefs.GetInt("music"));
        Assert.False(music.GetComponent<AudioSource>().isPlaying);
        Assert.True(music.transform.GetChild(1).gameObject.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.Equal(0f, AudioListener.volume);

        // While a Dialogueoff object is active the click is ignored, so isMusic stays false.
        Script<Dialogueoff>("Dialogue");
        music.Clicked();
        Assert.False(AppController.isMusic);

        // A fresh start reads the stored keys back into AppController and the icons. Clicking both
        // toggles again restarts playback, restores volume 1 and stores music = 0.
        NewStart("mainmenu");
        music = Settings<MusicOn>("Music");
        sound = Settings<SoundOn>("Sound");
        Assert.False(AppController.isMusic);
        Assert.False(AppController.isSound);
        Assert.True(music.transform.GetChild(1).gameObject.activeSelf);
        Assert.Equal(0f, AudioListener.volume);
        music.Clicked();
        sound.Clicked();
        Assert.True(music.GetComponent<AudioSource>().isPlaying);
        Assert.False(sound.transform.GetChild(1).gameObject.activeSelf);
        Assert.Equal(1f, AudioListener.volume);
        Assert.Equal(0, PlayerPrefs.GetInt("music"));
    }

    /// <summary>
    /// Builds a toggle with an AudioSource and two children: index 0 is On and index 1 is Off,
    /// created inactive. The assertions read Off through GetChild(1).
    /// </summary>
    private static T Settings<T>(string name) where T : Component
    {
        return Script<T>(name, s =>
        {
            s.gameObject.AddComponent<AudioSource>();
            Make("On", s.gameObject);
            Make("Off", s.gameObject, false);
        });
    }

    [Fact]
    public void SoundScriptFlipsMutedAndMusicAfterTheClickAndIconsFollow()
    {
        Script<BGSoundScript>("BG");
        SoundScript script = Script<SoundScript>("Settings", s =>
        {
            s.gameObject.AddComponent<AudioSource>();
            s.musicOff = Make("MusicOff");
            s.soundOff = Make("SoundOff");
            s.clickSound = Clip("click");
        });
        // After one frame the sound is on, so soundOff is hidden, and the script's own AudioSource
        // is playing.
        Frames();
        Assert.False(script.soundOff.activeSelf);
        Assert.True(script.GetComponent<AudioSource>().isPlaying);

        // Both clicks play clickSound at a point straight away, but the switch itself is delayed.
        // At 0.2 s Muted is still 0 and at 0.35 s it is 1, so the delay falls between those two
        // times. By then the volume is 0, music is stored as 1, both off icons show and the
        // AudioSource has stopped.
        script.PauseSound();
        script.PauseMusic();
        Assert.Equal("click", AudioSource.LastClipAtPoint.name);
        EngineHost.Run(0.2f);
        Assert.Equal(0, PlayerPrefs.GetInt("Muted"));
        EngineHost.Run(0.15f);
        Assert.Equal(1, PlayerPrefs.GetInt("Muted"));
        Assert.True(script.soundOff.activeSelf);
        Assert.Equal(0f, AudioListener.volume);
        Assert.Equal(1, PlayerPrefs.GetInt("music"));
        Assert.True(script.musicOff.activeSelf);
        Assert.False(script.GetComponent<AudioSource>().isPlaying);

        // A second PauseSound, after the same wait, flips Muted back to 0 and the volume back to
        // 1.
        script.PauseSound();
        EngineHost.Run(0.35f);
        Assert.Equal(0, PlayerPrefs.GetInt("Muted"));
        Assert.Equal(1f, AudioListener.volume);
    }

    [Fact]
    public void TurnBackgroundMusicOffMutesGamePlayMAndSoundsPlayPlays()
    {
        // The AudioSource sits on an object named GamePlayM, and its volume must be 0 right after
        // turnbackgroundmusicOff is created.
        AudioSource game = Make("GamePlayM").AddComponent<AudioSource>();
        Script<turnbackgroundmusicOff>("Mute");
        Assert.Equal(0f, game.volume);
        // sound_on plays the AudioSource on the player's own object.
        sounds_play player = Script<sounds_play>("Player", p => p.gameObject.AddComponent<AudioSource>());
        player.sound_on();
        Assert.True(player.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void DialogsCloseOnTouchAndTheirFlagsFollowTheirObjects()
    {
        GameObject box1 = Make("Box1"), box2 = Make("Box2"), box3 = Make("Box3");
        AudioSource closeSound = Make("Sound").AddComponent<AudioSource>();
        // The three touch targets are two units apart, so each tap reaches only one script, and
        // each script closes only its own box.
        Touchable<hidedialog>("Hide", new Vector3(-2, 0, 0), h => h.dialogbox = box1);
        Touchable<resume>("Resume", new Vector3(0, 0, 0), r => r.dialog_to_close = box2);
        Touchable<dialogclose>("Close", new Vector3(2, 0, 0), d => { d.dialog = box3; d.sound = closeSound.gameObject; d.rate = true; });
        Tap(new Vector3(-2, 0, 0));
        Assert.False(box1.activeSelf);
        Assert.True(box2.activeSelf && box3.activeSelf);
        Tap(new Vector3(0, 0, 0));
        Assert.False(box2.activeSelf);
        // With rate set, dialogclose also plays the sound object's AudioSource and raises the
        // static dialogclose.no to 1; the rate dialog test uses that same count to keep its dialog
        // hidden.
        Tap(new Vector3(2, 0, 0));
        Assert.False(box3.activeSelf);
        Assert.True(closeSound.isPlaying);
        Assert.Equal(1, dialogclose.no);

        // Dialogueoff and dial_check copy their objects' active state into
        // AppController._isDialogue and _isDialog, which the touch scripts in these tests check
        // before acting.
        GameObject dialogue = Script<Dialogueoff>("Dialogue").gameObject;
        GameObject dialog = Script<dial_check>("Dialog").gameObject;
        Assert.True(AppController._isDialogue && AppController._isDialog);
        dialogue.SetActive(false);
        dialog.SetActive(false);
        Assert.False(AppController._isDialogue || AppController._isDialog);

        GameObject panel = Make("QuitPanel");
        Script<quit>("Quit").Close(panel);
        Assert.False(panel.activeSelf);
    }

    [Fact]
    public void BackKeyQuitsUnlessAHouseAdIsShowing()
    {
        CrossPromotion promo = Promo();
        // While the promotion's interstitial is showing, Escape does not request a quit; once the
        // interstitial is closed, it does.
        Script<QuitAPP>("Quit");
        promo.ShowInterstitial();
        EngineHost.Key(KeyCode.Escape);
        Frames();
        Assert.False(Application.QuitRequested);
        promo.CloseInterstitial();
        EngineHost.Key(KeyCode.Escape);
        Frames();
        Assert.True(Application.QuitRequested);
    }

    [Fact]
    public void QuitButtonsQuitAndQuitttLogsTheTouchedName()
    {
        Script<quit>("Quit").QuitApp();
        Assert.True(Application.QuitRequested);

        Touchable<quittt>("QuitIcon", new Vector3(1, -1, 0));
        // quittt writes the touched object's name to the console. Console.Out is swapped for a
        // StringWriter during the tap and restored in finally, even if the tap throws, so later
        // output goes to the usual writer.
        StringWriter log = new StringWriter();
        System.IO.TextWriter console = System.Console.Out;
        System.Console.SetOut(log);
        try { Tap(new Vector3(1, -1, 0)); }
        finally { System.Console.SetOut(console); }
        Assert.Contains("QuitIcon", log.ToString());
    }

    [Fact]
    public void RateDialogShowsOnTheSecondLaunchAndHidesOnceRatedOrClosed()
    {
        // With rateus stored as 2, a main rateus_show activates its dialog after one frame.
        PlayerPrefs.SetInt("rateus", 2);
        GameObject dialog = Make("RateDialog", null, false);
        Script<rateus_show>("Rate", r => { r.main = true; r.dialog = dialog; });
        Frames();
        Assert.True(dialog.activeSelf);

        // Clicking rate stores rateus = 3, opens the store page for GameId, clears
        // TerminateScene.isRatus and hides the dialog.
        RateUs rate = Script<RateUs>("RateButton", r => { r.GameId = "com.example.game"; r.dialog = dialog; });
        TerminateScene.isRatus = true;
        rate.Clicked();
        Assert.Equal(3, PlayerPrefs.GetInt("rateus"));
        Assert.Equal("market://details?id=com.example.game", Application.OpenedURL);
        Assert.False(TerminateScene.isRatus);
        Assert.False(dialog.activeSelf);

        // With rateus now at 3, a new main rateus_show leaves its dialog hidden.
        GameObject dialog2 = Make("RateDialog2", null, false);
        Script<rateus_show>("Rate2", r => { r.main = true; r.dialog = dialog2; });
        Frames();
        Assert.False(dialog2.activeSelf);

        // Even with rateus back at 2, dialogclose.no = 1, meaning the rate dialog was closed once,
        // keeps the dialog hidden.
        PlayerPrefs.SetInt("rateus", 2);
        dialogclose.no = 1;
        Script<rateus_show>("Rate3", r => { r.main = true; r.dialog = dialog2; });
        Frames();
        Assert.False(dialog2.activeSelf);
    }

    [Fact]
    public void RateUs1ChangeSceneRateDialogAndMoreGames()
    {
        // RateUs1 stores RateUs = 0 in its first frame; the default of -1 in the read separates
        // that value from a missing key.
        PlayerPrefs.SetInt("rateus", 2);
        RateUs1 rate = Script<RateUs1>("Rate1", r => r.GameId = "com.example.game");
        Frames();
        Assert.Equal(0, PlayerPrefs.GetInt("RateUs", -1));
        rate.Clicked();
        Assert.Equal(3, PlayerPrefs.GetInt("rateus"));
        Assert.Equal("market://details?id=com.example.game", Application.OpenedURL);

        GameObject dialog = Make("RateDialog", null, false);
        changeScene menu = Script<changeScene>("Menu");
        // Rateus and CloseRateUs take the dialog as an argument, and each close adds to the static
        // changeScene.rate_no.
        menu.Rateus(dialog);
        Assert.True(dialog.activeSelf);
        menu.CloseRateUs(dialog);
        Assert.False(dialog.activeSelf);
        Assert.Equal(1, changeScene.rate_no);

        // MoreGames builds a store search for accountName, with the spaces in the name written as
        // plus signs.
        moregames_new more = Touchable<moregames_new>("More", new Vector3(0, 2, 0), m => m.accountName = "Tiny Owl Learning");
        Tap(new Vector3(0, 2, 0));
        more.MoreGames();
        Assert.Equal("market://search?q=pub:Tiny+Owl+Learning", Application.OpenedURL);
    }
}
