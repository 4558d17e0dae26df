/*
 * Checks the timed rhymes, the story stepper, small animation-event handlers, the camera intro and
 * the tap sounds. Time is advanced in slices that bracket each expected change, so every step is
 * seen just before and just after it happens. The constructor counts sceneLoaded events in loads,
 * so a rhyme replaying itself shows as the count going from 0 to 1 at a known moment. Handlers are
 * fired with SendMessage or direct calls, and results are read from animator parameters, enabled
 * flags, active states and audio playback.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The rhymes, story and animation events, tap sounds.</summary>
public class RhymeTests : GameTest
{
    /// <summary>
    /// Counts the scene loads this instance has seen.
    /// </summary>
    private int loads;

    /// <summary>
    /// The handler is subscribed in the constructor, so delayed reloads that fire during
    /// EngineHost.Run are counted too.
    /// </summary>
    public RhymeTests() { SceneManager.sceneLoaded += (scene, mode) => loads++; }

    /// <summary>
    /// Story has eight children with only children 0 and 1 active at the start, so the tests can
    /// see the stepper change that.
    /// </summary>
    private static GameObject Story(string name)
    {
        GameObject story = Make(name, null, false);
        for (int i = 0; i < 8; i++) Make(name + i, story, i == 0 || i == 1);
        return story;
    }

    /// <summary>
    /// The Animator starts disabled so a test can catch the moment a script enables it.
    /// </summary>
    private static Animator Animated(string name) { Animator a = Make(name).AddComponent<Animator>(); a.enabled = false; return a; }

    [Fact]
    public void BabyRhymeTimelineTurnsOnTheAnimatorsAndStoryAndReplaysAfterTheEnd()
    {
        // Setting timeScale to 0 beforehand shows that the rhyme sets it back to 1.
        Time.timeScale = 0;
        playanimation rhyme = Script<playanimation>("Rhyme", r =>
        {
            r.gameObject.AddComponent<Animator>().enabled = false;
            r.mama = Animated("Mama").gameObject;
            r.mamaStory = Story("MamaStory");
            r.babyStory = Story("BabyStory");
            r.BG = Make("BG");
            r.BG.AddComponent<AudioSource>();
            r.babyLips = Make("Lips");
            r.babyLips.AddComponent<Animator>();
        });
        Frames();
        Assert.Equal(1f, Time.timeScale);
        Assert.True(rhyme.BG.GetComponent<AudioSource>().isPlaying);
        // Cumulative times: by 6 s the rhyme's animator is on, 9 s enables mama and 10 s shows
        // mamaStory. At 11.5 s babyStory replaces it, and at 23.1 s child 4 shows with
        // changeAnimation at 1. At 25.6 s it is 0 again, the music has stopped and there is no
        // reload yet. The reload comes by 26.1 s.
        EngineHost.Run(6f);
        Assert.True(rhyme.GetComponent<Animator>().enabled);
        Assert.False(rhyme.mama.GetComponent<Animator>().enabled);
        EngineHost.Run(3f);
        Assert.True(rhyme.mama.GetComponent<Animator>().enabled);
        EngineHost.Run(1f);
        Assert.True(rhyme.mamaStory.activeSelf);
        EngineHost.Run(1.5f);
        Assert.False(rhyme.mamaStory.activeSelf);
        Assert.True(rhyme.babyStory.activeSelf);
        EngineHost.Run(11.6f);
        Assert.True(rhyme.babyStory.transform.GetChild(4).gameObject.activeSelf);
        Assert.Equal(1, rhyme.babyLips.GetComponent<Animator>().GetInteger("changeAnimation"));
        EngineHost.Run(2.5f);
        Assert.Equal(0, rhyme.babyLips.GetComponent<Animator>().GetInteger("changeAnimation"));
        Assert.False(rhyme.BG.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(0, loads);
        EngineHost.Run(0.5f);
        Assert.Equal(1, loads);
    }

    [Fact]
    public void HumptyTimelineNarratesEnablesTheAnimatorsAndReplays()
    {
        // The Humpty animators start disabled and the narrator clip is assigned before the first
        // frame.
        playAnimationHumpty rhyme = Script<playAnimationHumpty>("Rhyme", r =>
        {
            r.anim = Animated("Humpty");
            r.kingsanim = Animated("Kings");
            r.kingsmenanim = Animated("Men");
            r.audisource = Clip("humpty");
            r.audioPlayer = Make("Narrator");
            r.audioPlayer.AddComponent<AudioSource>();
            r.BG = Make("BG");
            r.BG.AddComponent<AudioSource>();
        });
        Frames();
        AudioSource narrator = rhyme.audioPlayer.GetComponent<AudioSource>();
        Assert.True(narrator.isPlaying && narrator.clip.name == "humpty");
        // Cumulative times: by 5.5 s Humpty is on, by 11.5 s the kings and by 13 s the men. At 18
        // s both audio sources have stopped and the reload comes by 18.5 s.
        EngineHost.Run(5.5f);
        Assert.True(rhyme.anim.enabled);
        Assert.False(rhyme.kingsanim.enabled);
        EngineHost.Run(6f);
        Assert.True(rhyme.kingsanim.enabled);
        EngineHost.Run(1.5f);
        Assert.True(rhyme.kingsmenanim.enabled);
        EngineHost.Run(5f);
        Assert.False(narrator.isPlaying || rhyme.BG.GetComponent<AudioSource>().isPlaying);
        EngineHost.Run(0.5f);
        Assert.Equal(1, loads);
    }

    [Fact]
    public void SpiderStepsSetWhatTheyNameAndThePanelReplays()
    {
        triggerAnimationSpider rhyme = Script<triggerAnimationSpider>("Rhyme", r =>
        {
            r.raindrops = Animated("Rain").gameObject;
            r.waterflow = Animated("WaterFlow").gameObject;
            r.sunOut = Animated("Sun").gameObject;
            r.water = Make("Water", null, false);
            r.spider = Make("Spider");
            r.spider.AddComponent<Animator>();
            r.lyrics = Make("Lyrics");
            r.lyrics.AddComponent<Image>().enabled = false;
        });
        Animator spider = rhyme.spider.GetComponent<Animator>();
        // The five animation-event names are sent in story order. Together they enable the rain,
        // water-flow and sun animators, set fall and show the water.
        foreach (string step in new[] { "PlayRainAnim", "FallSpider", "waterFlowAnim", "WaterSplash", "CameOutSun" }) rhyme.gameObject.SendMessage(step);
        Assert.True(rhyme.raindrops.GetComponent<Animator>().enabled && rhyme.waterflow.GetComponent<Animator>().enabled && rhyme.sunOut.GetComponent<Animator>().enabled);
        Assert.True(spider.GetBool("fall") && rhyme.water.activeSelf);
        // DryUpWater hides the flow and the water and sets rotate. WalkupAgain clears fall and
        // rotate and sets walkup.
        rhyme.DryUpWater();
        Assert.False(rhyme.waterflow.activeSelf || rhyme.water.activeSelf);
        Assert.True(spider.GetBool("rotate"));
        rhyme.WalkupAgain();
        Assert.False(spider.GetBool("fall") || spider.GetBool("rotate"));
        Assert.True(spider.GetBool("walkup"));
        rhyme.Lyrics();
        Assert.True(rhyme.lyrics.GetComponent<Image>().enabled);
        // ActivatePanel hides the lyrics, and the reload lands between 0.45 s and 0.55 s later,
        // still in the test scene.
        rhyme.ActivatePanel();
        Assert.False(rhyme.lyrics.GetComponent<Image>().enabled);
        EngineHost.Run(0.45f);
        Assert.Equal(0, loads);
        EngineHost.Run(0.1f);
        Assert.Equal(1, loads);
        Assert.Equal("test", ActiveScene);
    }

    [Fact]
    public void TwinkleStopsTheSongAndReplaysAfterAboutTwentyNineSeconds()
    {
        // The song stops between 28.5 s and 28.6 s, and the reload follows by 29.1 s.
        playanimationtwinkle rhyme = Script<playanimationtwinkle>("Rhyme", r => { r.audios = r.gameObject.AddComponent<AudioSource>(); r.audios.Play(); });
        EngineHost.Run(28.5f);
        Assert.True(rhyme.audios.isPlaying);
        EngineHost.Run(0.1f);
        Assert.False(rhyme.audios.isPlaying);
        Assert.Equal(0, loads);
        EngineHost.Run(0.5f);
        Assert.Equal(1, loads);
    }

    [Theory]
    [InlineData(typeof(playanimation))]
    [InlineData(typeof(playAnimationHumpty))]
    [InlineData(typeof(triggerAnimationSpider))]
    [InlineData(typeof(playanimationtwinkle))]
    public void RhymeButtonsGoBackReplayAndHome(Type rhyme)
    {
        // Each call gets a fresh component. GoBack lowers GamePlayM to 0.3 and loads the
        // selection. Replay reloads the scene then active, which brings loads to 2. Home shows an
        // interstitial before selectionScreen loads.
        AudioSource music = Make("GamePlayM").AddComponent<AudioSource>();
        CrossPromotion promo = Promo();
        Func<MonoBehaviour> make = () => (MonoBehaviour)Make("Rhyme").AddComponent(rhyme);
        rhyme.GetMethod("GoBack").Invoke(make(), null);
        Assert.Equal(0.3f, music.volume);
        Frames();
        Assert.Equal("rhymesSelectionScreen", ActiveScene);
        rhyme.GetMethod("Replay").Invoke(make(), null);
        Frames();
        Assert.Equal("rhymesSelectionScreen", ActiveScene);
        Assert.Equal(2, loads);
        rhyme.GetMethod("Home").Invoke(make(), null);
        Assert.True(promo.InterstitialShowing());
        Frames();
        Assert.Equal("selectionScreen", ActiveScene);
    }

    [Fact]
    public void StoryStepsItsChildrenAndLeavesTheLastShown()
    {
        // The story holder appears between 3.45 s and 3.55 s. By 16.55 s child 7 is the only
        // active child.
        GameObject story = Story("Story");
        Script<playStory>("Player", p => p.story = story);
        EngineHost.Run(3.45f);
        Assert.False(story.activeSelf);
        EngineHost.Run(0.1f);
        Assert.True(story.activeSelf);
        EngineHost.Run(13f);
        Assert.True(story.transform.GetChild(7).gameObject.activeSelf);
        Assert.Single(Children(story.transform), c => c.activeSelf);
    }

    [Fact]
    public void AnimationEventsCountShowAndHide()
    {
        // Two plus events on the car body and one on the car animator end, after a frame, with no
        // at 2 on the car and 1 on the tower. The tower's next event shows the book.
        GameObject body = Script<car>("CarBody").gameObject;
        body.SendMessage("plus");
        body.SendMessage("plus");
        next_anim carAnim = Script<next_anim>("Car", c => c.gameObject.AddComponent<Animator>());
        GameObject book = Make("Book", null, false);
        tower_next tower = Script<tower_next>("Tower", t => { t.gameObject.AddComponent<Animator>(); t.book = book; });
        carAnim.gameObject.SendMessage("plus");
        Frames();
        Assert.Equal(2, carAnim.GetComponent<Animator>().GetInteger("no"));
        Assert.Equal(1, tower.GetComponent<Animator>().GetInteger("no"));
        tower.gameObject.SendMessage("next");
        Assert.True(book.activeSelf);

        // showe and add switch both twinkles on and leave the static stars.count at 1.
        GameObject[] twinkles = { Make("T1", null, false), Make("T2", null, false) };
        stars sky = Script<stars>("Stars", s => s.twinkle = twinkles);
        sky.gameObject.SendMessage("showe");
        sky.add();
        Assert.True(twinkles.All(t => t.activeSelf));
        Assert.Equal(1, stars.count);

        // particle_active hides its stars in the first frame. The active event shows them,
        // increment raises the static no to 1 and off hides the first one again.
        particle_active sparkle = Script<particle_active>("Sparkle", p => p.stars = twinkles);
        Frames();
        Assert.DoesNotContain(twinkles, t => t.activeSelf);
        foreach (string e in new[] { "active", "increment" }) sparkle.gameObject.SendMessage(e);
        Assert.True(twinkles.All(t => t.activeSelf));
        Assert.Equal(1, particle_active.no);
        sparkle.gameObject.SendMessage("off");
        Assert.False(twinkles[0].activeSelf);

        // The smoke object starts active and is hidden after the first frame, then show and off
        // toggle it.
        GameObject pol = Make("Smoke");
        smoke smoker = Script<smoke>("Smoker", s => s.pol = pol);
        Frames();
        Assert.False(pol.activeSelf);
        smoker.gameObject.SendMessage("show");
        Assert.True(pol.activeSelf);
        smoker.gameObject.SendMessage("off");
        Assert.False(pol.activeSelf);

        GameObject buttons = Make("Buttons", null, false);
        Script<Activatebtns>("Activate", a => a.Btns = buttons).gameObject.SendMessage("EnableBtnz");
        Assert.True(buttons.activeSelf);

        // DestroyFadingObj removes the fader's own object. After a frame, Unity's overloaded bool
        // makes the destroyed reference false.
        DestroyFader fader = Script<DestroyFader>("Fader");
        fader.DestroyFadingObj();
        Frames();
        Assert.False(fader);
    }

    [Fact]
    public void CameraResetsBeforeTheRhymeAndThePlusSoundWaits()
    {
        // The camera starts off centre. Between 0.95 s and 1.05 s RhymeStory shows, the
        // orthographic size becomes 3.6 and the camera returns near the origin.
        MainCamera.transform.position = new Vector3(3, 2, -10);
        GameObject rhyme = Make("RhymeStory", null, false);
        Script<TriggerCameraAnimation>("CameraEvent", t => Set(t, "RhymeStory", rhyme));
        AudioSource plus = Script<playPlusSound>("Plus", p => p.gameObject.AddComponent<AudioSource>()).GetComponent<AudioSource>();
        EngineHost.Run(0.95f);
        Assert.False(rhyme.activeSelf);
        EngineHost.Run(0.1f);
        Assert.True(rhyme.activeSelf);
        Assert.Equal(3.6f, MainCamera.orthographicSize);
        Near(Vector3.zero, MainCamera.transform.position);
        // The plus sound is still silent at 3.25 s and plays by 3.35 s.
        EngineHost.Run(2.2f);
        Assert.False(plus.isPlaying);
        EngineHost.Run(0.1f);
        Assert.True(plus.isPlaying);
    }

    [Fact]
    public void TappingPlaysTheSoundAndTheAnimationFollowsThePress()
    {
        // The three touchables are 2 units apart so each tap hits only one of them. Tapping the
        // bell leaves the A sound silent.
        AudioSource sound = Touchable<TriggerSound>("Bell", new Vector3(-2, 0, 0), t => t.gameObject.AddComponent<AudioSource>()).GetComponent<AudioSource>();
        AudioSource abc = Touchable<triggerAbcSound>("A", new Vector3(0, 0, 0), t => t.gameObject.AddComponent<AudioSource>()).GetComponent<AudioSource>();
        triggeranimation dance = Touchable<triggeranimation>("Dancer", new Vector3(2, 0, 0), t => { t.gameObject.AddComponent<AudioSource>(); t.gameObject.AddComponent<Animator>(); });
        Tap(new Vector3(-2, 0, 0));
        Assert.True(sound.isPlaying);
        Assert.False(abc.isPlaying);
        Tap(new Vector3(0, 0, 0));
        Assert.True(abc.isPlaying);

        // The dancer reacts to press and release separately. A press plays its sound and sets
        // AnimController to 1, and a release sets it back to 0.
        EngineHost.Press(EngineHost.ScreenOf(new Vector3(2, 0, 0)));
        Frames();
        Assert.True(dance.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(1, dance.GetComponent<Animator>().GetInteger("AnimController"));
        EngineHost.Release(EngineHost.ScreenOf(new Vector3(2, 0, 0)));
        Frames();
        Assert.Equal(0, dance.GetComponent<Animator>().GetInteger("AnimController"));
    }
}
