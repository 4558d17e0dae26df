/*
 * Drives the letter and number card viewer, the five picture quizzes, the fill-the-word game and
 * the fill-letters game, then checks active flags, audio clips, animator states, PlayerPrefs and
 * the loaded scene. Each test builds its own hierarchy with the GameTest helpers and fills the
 * component's fields, either directly or by name through Set. It calls Frames so the first frames
 * run, then moves time forward with EngineHost.Run to reach the delayed steps. Clicks go through
 * Click, which pairs the clicked object with the handler to invoke. Several tests expect the round
 * to end with a reload of the game's own scene.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>ABC and 123 cards, the five quizzes, fill the word, fill letters.</summary>
public class QuizTests : GameTest
{
    /// <summary>26 cards, each with its parts (child 0) and its colour layer (child 1).</summary>
    private static GameObject Cards(string name)
    {
        // The holder starts inactive so the test can see imageholder turn it on. Its 26 cards give
        // indexes 0 to 25, the range the saved index wraps around.
        GameObject holder = Make(name, null, false);
        for (int i = 0; i < 26; i++)
        {
            GameObject card = Make("Card" + i, holder, false);
            // Part ends up as the card's child 0's child 0, the grandchild the step test hides and
            // then expects to be shown again.
            Make("Part", Make("Parts", card));
            // The colour layer, child 1, gets a SpriteRenderer so the test can paint it red and
            // check that stepping clears it.
            Make("Colour", card).AddComponent<SpriteRenderer>();
        }
        return holder;
    }

    [Fact]
    public void CardsShowTheSavedCardAndStepWithWrapAndReset()
    {
        // HandPointer starts hidden. After the first frames the trigger is expected to show it,
        // and opening a card holder hides it again.
        GameObject hand = Make("HandPointer", null, false);
        triggered123 trigger = Script<triggered123>("Trigger", t => Set(t, "HandPointer", hand));
        Frames();
        Assert.True(hand.activeSelf);
        GameObject abc = Cards("imageHoldABC");
        // Saved index 25 is the last card, so one step forward must wrap to 0 and two steps back
        // go to 25 and then 24.
        PlayerPrefs.SetInt("imageABC", 25);
        trigger.imageholder(abc);
        Assert.False(hand.activeSelf);
        Assert.True(abc.activeSelf && abc.transform.GetChild(25).gameObject.activeSelf);

        Transform card = abc.transform.GetChild(25);
        // Dirties card 25, colour layer red and first part hidden, so the step can be checked for
        // resetting both.
        card.GetChild(1).GetComponent<SpriteRenderer>().color = Color.red;
        card.GetChild(0).GetChild(0).gameObject.SetActive(false);
        changeImageABC step = Script<changeImageABC>("Next");
        // Stepping from 25 wraps the pref to 0. Card 25 is hidden, its colour becomes transparent
        // black (0,0,0,0), its part is shown again and card 0 is shown.
        step.Onpressed();
        Assert.Equal(0, PlayerPrefs.GetInt("imageABC"));
        Assert.False(card.gameObject.activeSelf);
        Assert.Equal(new Color(0, 0, 0, 0), card.GetChild(1).GetComponent<SpriteRenderer>().color);
        Assert.True(card.GetChild(0).GetChild(0).gameObject.activeSelf);
        Assert.True(abc.transform.GetChild(0).gameObject.activeSelf);
        // Back from 0 wraps to 25, showing card 25 again and hiding card 0. A second back moves to
        // 24 without wrapping.
        step.OnpressedBack();
        Assert.Equal(25, PlayerPrefs.GetInt("imageABC"));
        Assert.True(card.gameObject.activeSelf);
        Assert.False(abc.transform.GetChild(0).gameObject.activeSelf);
        step.OnpressedBack();
        Assert.Equal(24, PlayerPrefs.GetInt("imageABC"));

        // The same trigger with the number holder reads image123 and shows card 4. The static
        // changeImageABC.images still refers to the ABC holder afterwards.
        GameObject numbers = Cards("imageHold123");
        PlayerPrefs.SetInt("image123", 4);
        trigger.imageholder(numbers);
        Assert.True(numbers.transform.GetChild(4).gameObject.activeSelf);
        Assert.Same(abc, changeImageABC.images);

        // Buttonactive and disablebutton switch the given object on and off, and disableImageHold
        // hides the holder passed to it.
        GameObject btn = Make("Btn", null, false);
        trigger.Buttonactive(btn);
        Assert.True(btn.activeSelf);
        trigger.disablebutton(btn);
        Assert.False(btn.activeSelf);
        trigger.disableImageHold(numbers);
        Assert.False(numbers.activeSelf);
    }

    /// <summary>
    /// Each row pairs a quiz with its feedback component and its item count. The count sizes the
    /// clip, button and picture arrays.
    /// </summary>
    [Theory]
    [InlineData(typeof(colors), typeof(colorsscriptforbool), 9)]
    [InlineData(typeof(shapes), typeof(shapessscriptforbool), 14)]
    [InlineData(typeof(sounds), typeof(soundsscriptforbool), 14)]
    [InlineData(typeof(months), typeof(monthsscriptforbool), 12)]
    [InlineData(typeof(words), typeof(wordsscriptforbool), 26)]
    public void QuizPlacesFourButtonsRightPickRewardsAndReloadsWrongPickPlaysWrong(Type quiz, Type feedback, int count)
    {
        // The words quiz gets hidden GameObjects named item0 onward instead of sprites, and no
        // Image. Its wrong pick is not checked for the animator state.
        bool isWords = quiz == typeof(words);
        GameObject panel = Make("btnpanel");
        GameObject hand = EngineHost.Prefab("Hand");
        hand.SetActive(false);
        Transform particle = EngineHost.Prefab("Particle").transform;
        Image img = Make("Picture").AddComponent<Image>();
        // There is one voice clip per item, say0 onward, so the spoken clip can be matched to the
        // target index.
        AudioClip[] clips = Enumerable.Range(0, count).Select(i => Clip("say" + i)).ToArray();

        // The feedback object is built inactive so that all of its fields are assigned before it
        // is switched on after the quiz.
        GameObject feedbackObject = Make("Feedback", null, false);
        MonoBehaviour fb = (MonoBehaviour)feedbackObject.AddComponent(feedback);
        Set(fb, "anim", feedbackObject.AddComponent<Animator>());
        Set(fb, "particle", particle);
        Set(fb, "audiosource", feedbackObject.GetComponent<AudioSource>());
        Set(fb, "audiosource2", Make("Praise").AddComponent<AudioSource>());
        Set(fb, "right_audios", clips);
        Set(fb, "right_audio", Clip("praise"));
        Set(fb, "wrong_audio", Clip("wrong"));
        // The quiz is also built inactive. Its button prefabs are named item0 up to item(count-1),
        // the names the panel children are compared with.
        GameObject quizObject = Make("Quiz", null, false);
        MonoBehaviour q = (MonoBehaviour)quizObject.AddComponent(quiz);
        Set(q, "btn", Enumerable.Range(0, count).Select(i => EngineHost.Prefab("item" + i)).ToArray());
        if (isWords) Set(q, "sp", Enumerable.Range(0, count).Select(i => Make("item" + i, null, false)).ToArray());
        else { Set(q, "sp", Enumerable.Range(0, count).Select(i => MakeSprite("item" + i)).ToArray()); Set(q, "img", img); }
        Set(q, "btnpanel", panel);
        Set(q, "handPointer", hand);
        // The quiz is activated before the feedback object, and Frames then lets the panel be
        // filled.
        quizObject.SetActive(true);
        feedbackObject.SetActive(true);
        Frames();

        // The target name is "item" followed by the static field s read by reflection, so a value
        // of 3 gives item3.
        int s = (int)quiz.GetField("s").GetValue(null);
        string target = "item" + s;
        // The first four panel children must carry four different names at four different x
        // positions, and one of them must be the target.
        Transform[] buttons = Enumerable.Range(0, 4).Select(i => panel.transform.GetChild(i)).ToArray();
        Assert.Equal(4, buttons.Select(b => b.name).Distinct().Count());
        Assert.Equal(4, buttons.Select(b => b.localPosition.x).Distinct().Count());
        Assert.Contains(target, buttons.Select(b => b.name));
        // For words, an object with the target's name must exist in the scene. Every other quiz
        // must show the target's sprite on the Image.
        if (isWords) Assert.True(GameObject.Find(target)); else Assert.Equal(target, img.sprite.name);
        Transform right = buttons.Single(b => b.name == target);
        Transform wrong = buttons.First(b => b.name != target);
        AudioSource voice = feedbackObject.GetComponent<AudioSource>(), praise = GameObject.Find("Praise").GetComponent<AudioSource>();

        // At 3.1 s the target's say clip is playing but the handPointer on the right button is
        // still hidden. By 4.1 s the pointer is shown.
        EngineHost.Run(3.1f);
        Assert.Equal("say" + s, voice.clip.name);
        Assert.True(voice.isPlaying);
        Assert.False(Child(right, "handPointer").activeSelf);
        EngineHost.Run(1f);
        Assert.True(Child(right, "handPointer").activeSelf);

        // A wrong pick plays the wrong clip, and for every quiz except words it plays the
        // animator's "true" state.
        Click(wrong.gameObject, () => quiz.GetMethod("fun").Invoke(q, null));
        Frames();
        Assert.Equal("wrong", voice.clip.name);
        if (!isWords) Assert.Equal("true", feedbackObject.GetComponent<Animator>().PlayedState);

        // A right pick followed at once by a wrong pick leaves screenpanelbool false. After a
        // frame the particle clone exists, praise plays at volume 0.3 and the voice still holds
        // the target clip, not wrong.
        Click(right.gameObject, () => quiz.GetMethod("fun").Invoke(q, null));
        Click(wrong.gameObject, () => quiz.GetMethod("fun").Invoke(q, null));
        Assert.False((bool)quiz.GetField("screenpanelbool").GetValue(null));
        Frames();
        Assert.True(GameObject.Find("Particle(Clone)"));
        Assert.Equal("praise", praise.clip.name);
        Assert.Equal(0.3f, praise.volume);
        Assert.Equal("say" + s, voice.clip.name);
        // One second after the reward, the scene named after the quiz type is loaded again.
        EngineHost.Run(1f);
        Assert.Equal(quiz.Name, ActiveScene);
    }

    /// <summary>
    /// The AudioSource lets a tap sound be checked. The Label is child 0, so a hand pointer added
    /// later becomes child 1.
    /// </summary>
    private static GameObject LetterButton(string name, GameObject panel)
    {
        GameObject button = Make(name, panel);
        button.AddComponent<AudioSource>();
        Make("Label", button);
        return button;
    }

    [Fact]
    public void FillWordTapsFillEveryImageOfTheLetterAndTheWholeWordReloads()
    {
        // X is not a letter of BOOK, so tapping it is the wrong pick.
        GameObject panel = Make("Buttons");
        foreach (string letter in new[] { "B", "O", "K", "X" }) LetterButton(letter, panel);
        GameObject[] words = Enumerable.Range(0, 26).Select(i => Make("Word" + i, null, false)).ToArray();
        // All 26 entries spell BOOK with disabled Images under their own word object. The taps
        // therefore behave the same whatever index game.a1 holds.
        fillwordsimages[] fill = Enumerable.Range(0, 26).Select(i => new fillwordsimages
        {
            images = "BOOK".Select(c => { Image im = Make(c.ToString(), words[i]).AddComponent<Image>(); im.enabled = false; return im; }).ToArray(),
        }).ToArray();
        GameObject hand = EngineHost.Prefab("Hand");
        hand.SetActive(false);
        fillwords game = Script<fillwords>("FillWords", f =>
        {
            f.fill = fill;
            f.GO = words;
            f.strng = new System.Collections.Generic.List<string>();
            f.list = new System.Collections.Generic.List<string>();
            f.anim = f.gameObject.AddComponent<Animator>();
            f.particle = EngineHost.Prefab("Particle").transform;
            f.audiosource = f.gameObject.AddComponent<AudioSource>();
            f.right_audios = Enumerable.Range(0, 26).Select(i => Clip("word" + i)).ToArray();
            f.wrong_audio = Clip("wrong");
            f.BtnPannel = panel;
            Set(f, "handPointer", hand);
        });
        Frames();
        // The images are read after Frames, using the index the game settled on.
        Image[] images = fill[game.a1].images;
        Assert.True(words[game.a1].activeSelf);
        // At 1.5 s the word's clip plays and the hand pointer sits on B as its child 1, after the
        // Label.
        EngineHost.Run(1.5f);
        Assert.Equal("word" + game.a1, game.audiosource.clip.name);
        Assert.True(game.audiosource.isPlaying);
        Assert.Equal("handPointer", panel.transform.GetChild(0).GetChild(1).name);

        // Tapping X plays wrong, sets the animator to true and enables no image.
        Click(panel.transform.GetChild(3).gameObject, game.button_check);
        Assert.Equal("wrong", game.audiosource.clip.name);
        Assert.Equal("true", game.anim.PlayedState);
        Assert.DoesNotContain(images, i => i.enabled);

        // Tapping B enables image 0 and plays B's own sound. It removes the pointer from B,
        // leaving one child, and moves the pointer to O.
        Click(panel.transform.GetChild(0).gameObject, game.button_check);
        Frames();
        Assert.True(images[0].enabled);
        Assert.True(panel.transform.GetChild(0).GetComponent<AudioSource>().isPlaying);
        Assert.Equal(1, panel.transform.GetChild(0).childCount);
        Assert.Equal("handPointer", panel.transform.GetChild(1).GetChild(1).name);

        // One tap of O enables both O images and leaves K hidden. The pointer moves to K, which
        // now has two children.
        Click(panel.transform.GetChild(1).gameObject, game.button_check);
        Frames();
        Assert.True(images[1].enabled && images[2].enabled);
        Assert.False(images[3].enabled);
        Assert.Equal("handPointer", panel.transform.GetChild(2).GetChild(1).name);
        Assert.Equal(2, panel.transform.GetChild(2).childCount);
        // K completes the word: all four images are enabled, the word clip plays again, particles
        // appear after a frame and fillwords reloads one second later.
        Click(panel.transform.GetChild(2).gameObject, game.button_check);
        Assert.True(images.All(i => i.enabled));
        Assert.Equal("word" + game.a1, game.audiosource.clip.name);
        Frames();
        Assert.True(GameObject.Find("Particle(Clone)"));
        EngineHost.Run(1f);
        Assert.Equal("fillwords", ActiveScene);
    }

    [Fact]
    public void FillLettersRightButtonShowsFeedbackThenTheNextWordWrapping()
    {
        // There are 26 hidden word screens and 26 letter buttons with the same names, w0 to w25.
        GameObject screen = Make("Words");
        GameObject buttons = Make("Buttons");
        for (int i = 0; i < 26; i++) { Make("w" + i, screen, false); LetterButton("w" + i, buttons); }
        GameObject hand = EngineHost.Prefab("Hand");
        hand.SetActive(false);
        // Saved index 25 is the last word, so the step after a right answer must wrap to 0.
        PlayerPrefs.SetInt("fill_words", 25);
        fill_letters game = Script<fill_letters>("FillLetters", f =>
        {
            f.screenpanel = screen;
            f.BtnPannel = buttons;
            f.audiosource = f.gameObject.AddComponent<AudioSource>();
            // There are 27 clips: clip0 to clip25 for the words and clip26, which a wrong answer
            // plays.
            f.clip = Enumerable.Range(0, 27).Select(i => Clip("clip" + i)).ToArray();
            Set(f, "handPointer", hand);
        });
        Frames();
        Assert.True(screen.transform.GetChild(25).gameObject.activeSelf);
        Assert.Equal("handPointer", buttons.transform.GetChild(25).GetChild(1).name);
        // By 4 s the pointer added to button 25 is active.
        EngineHost.Run(4f);
        Assert.True(buttons.transform.GetChild(25).GetChild(1).gameObject.activeSelf);

        // An answer object with no Feedback child counts as wrong and plays clip26.
        GameObject wrongAnswer = Make("Wrong", null, false);
        game.Clicked(wrongAnswer);
        Assert.Equal("clip26", game.audiosource.clip.name);

        GameObject rightAnswer = Make("Right");
        Make("Feedback", rightAnswer, false);
        // A right answer shows its Feedback child, plays clip25 for word 25 and removes the
        // pointer from button 25. A later wrong click does not replace clip25.
        game.Clicked(rightAnswer);
        Frames();
        Assert.True(rightAnswer.transform.GetChild(0).gameObject.activeSelf);
        Assert.Equal("clip25", game.audiosource.clip.name);
        Assert.Equal(1, buttons.transform.GetChild(25).childCount);
        game.Clicked(wrongAnswer);
        Assert.Equal("clip25", game.audiosource.clip.name);

        // Three seconds on, the index wraps from 25 to 0. Feedback and word 25 are hidden, word 0
        // is shown and the pointer moves to button 0.
        EngineHost.Run(3f);
        Assert.Equal(0, PlayerPrefs.GetInt("fill_words"));
        Assert.False(rightAnswer.transform.GetChild(0).gameObject.activeSelf);
        Assert.False(screen.transform.GetChild(25).gameObject.activeSelf);
        Assert.True(screen.transform.GetChild(0).gameObject.activeSelf);
        Assert.Equal("handPointer", buttons.transform.GetChild(0).GetChild(1).name);
    }
}
