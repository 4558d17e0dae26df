/*
 * Checks the counting, pairing, line-matching, word-dragging, piece-placing and free-drawing
 * games. Each test builds the game's objects in code, then reads the sprites, child counts, audio
 * clips, collider states and scene loads that result. Shown and Grid fill, through reflection, the
 * fields each sums script reads, and tie them all to one File_Reading object whose current level
 * they display. The loads field counts sceneLoaded events, so tests that end in a reload can check
 * that exactly one load happened and roughly when. Strokes start on one object and end on another,
 * and the assertions then read the state the matching scripts leave behind.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>Sums, picture pairs, lines to the pair, find the object, drag the piece, free lines.</summary>
public class PuzzleTests : GameTest
{
    /// <summary>
    /// xUnit creates a new instance of the class for each test, so loads starts at 0 in every test.
    /// </summary>
    private int loads;

    public PuzzleTests() { SceneManager.sceneLoaded += (scene, mode) => loads++; }

    /// <summary>
    /// Gives a sums display an Image, its File_Reading object in fr, and ten sprites named n1 to
    /// n10, so the sprite for value v sits at index v - 1. fill then adds the fields specific to
    /// each type.
    /// </summary>
    private static T Shown<T>(string name, GameObject reader, Action<T> fill = null) where T : Component
    {
        return Script<T>(name, c =>
        {
            c.gameObject.AddComponent<Image>();
            Set(c, "fr", reader);
            Set(c, "imageSprites", Enumerable.Range(1, 10).Select(i => MakeSprite("n" + i)).ToArray());
            fill?.Invoke(c);
        });
    }

    /// <summary>
    /// Grids also get an AudioSource, a 6 by 4 grid size, a cell sprite, five picture sprites and
    /// clips say1 to say10. The fill runs after Shown's own Set, so the picture sprites replace the
    /// ten number sprites.
    /// </summary>
    private static T Grid<T>(string name, GameObject reader) where T : Component
    {
        return Shown<T>(name, reader, g =>
        {
            g.gameObject.AddComponent<AudioSource>();
            Set(g, "gridSize", new Vector2(6, 4));
            Set(g, "cellSprite", MakeSprite("cell"));
            Set(g, "imageSprites", new[] { "apple", "ball", "star", "duck", "car" }.Select(n => MakeSprite(n)).ToArray());
            Set(g, "operant", Enumerable.Range(1, 10).Select(i => Clip("say" + i)).ToArray());
        });
    }

    [Fact]
    public void SumsReadALevelShowItsNumbersAndLayOutThatManyPictures()
    {
        File_Reading file = Script<File_Reading>("FileReading");
        getoperants first = Shown<getoperants>("Operand1", file.gameObject);
        getoperants2 second = Shown<getoperants2>("Operand2", file.gameObject);
        getResult sum = Shown<getResult>("Sum", file.gameObject);
        GridForObjects grid1 = Grid<GridForObjects>("Grid1", file.gameObject);
        Grid2ForObjects grid2 = Grid<Grid2ForObjects>("Grid2", file.gameObject);
        // 0.2 s lets every script read the file and lay out the first level.
        EngineHost.Run(0.2f);

        // The level file holds 50 entries. Each operand sprite is named after its value, the sum
        // sprite after a + b, and each grid gets one child per unit of its operand.
        Assert.Equal(50, file.arrayOfallLevelData.Count);
        int a = int.Parse(file.getOperant1()), b = int.Parse(file.getOperant2());
        Assert.Equal("n" + a, first.GetComponent<Image>().sprite.name);
        Assert.Equal("n" + b, second.GetComponent<Image>().sprite.name);
        Assert.Equal("n" + (a + b), sum.GetComponent<Image>().sprite.name);
        Assert.Equal(a, grid1.transform.childCount);
        Assert.Equal(b, grid2.transform.childCount);
        Assert.Equal(file.getImageName(), grid1.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite.name);
        Assert.Null(GameObject.Find("New Game Object"));
        // After 4 more seconds both grids are playing, the first one with the clip for its operand
        // a.
        EngineHost.Run(4f);
        Assert.Equal("say" + a, grid1.GetComponent<AudioSource>().clip.name);
        Assert.True(grid1.GetComponent<AudioSource>().isPlaying && grid2.GetComponent<AudioSource>().isPlaying);

        // Every level must hold together: the stored sum equals the operands' sum and lies from 2
        // to 10. Each grid's rows times columns must also hold its operand, for example 2 by 3 = 6
        // cells for an operand of 5.
        foreach (string level in file.arrayOfallLevelData)
        {
            file.ParsLevelsData(level);
            int x = int.Parse(file.getOperant1()), y = int.Parse(file.getOperant2());
            Assert.Equal(x + y, int.Parse(file.Sum_result()));
            Assert.InRange(x + y, 2, 10);
            Assert.True(file.Rows_1() * file.Cols_1() >= x && file.Rows_2() * file.Cols_2() >= y, level);
        }
        // A line with only three pipe-separated fields throws IndexOutOfRangeException when a
        // later field is read, and a word where a number is expected throws FormatException.
        Assert.Throws<IndexOutOfRangeException>(() => file.ParsLevelsData("1|2|3"));
        Assert.Throws<FormatException>(() => file.ParsLevelsData("1|2|3|one|1|1|1|apple"));
    }

    [Fact]
    public void PicturePairsMakeTwoRowsOfTheSameFourAndHideTheCovers()
    {
        // The layout must place eight cells under btnpanel: the top row (y above 0) holds four
        // different pictures out of the 14, and the bottom row holds the same four in some order.
        GameObject panel = Make("btnpanel");
        matching game = Script<matching>("Matching", m =>
        {
            m.btn = Enumerable.Range(0, 4).Select(i => { GameObject b = EngineHost.Prefab("b" + i); b.AddComponent<SpriteRenderer>(); return b; }).ToArray();
            m.sp = Enumerable.Range(0, 14).Select(i => MakeSprite("pic" + i)).ToArray();
            m.btnpanel = panel;
            m.colobj1 = Make("Cover1");
            m.colobj2 = Make("Cover2");
        });
        Frames();
        Transform[] cells = Enumerable.Range(0, 8).Select(i => panel.transform.GetChild(i)).ToArray();
        string[] top = cells.Where(c => c.localPosition.y > 0).Select(c => c.GetComponent<SpriteRenderer>().sprite.name).ToArray();
        string[] bottom = cells.Where(c => c.localPosition.y < 0).Select(c => c.GetComponent<SpriteRenderer>().sprite.name).ToArray();
        Assert.Equal(4, top.Distinct().Count());
        Assert.Equal(top.OrderBy(n => n), bottom.OrderBy(n => n));
        Assert.True(game.colobj1.activeSelf);
        // Both covers are hidden after one second.
        EngineHost.Run(1f);
        Assert.False(game.colobj1.activeSelf || game.colobj2.activeSelf);
    }

    [Fact]
    public void LineToThePairMatchesWrongPairRemovesItsLineAllThreeReload()
    {
        // arrayOfImages is static and survives between tests, so it is cleared before the layout
        // fills it.
        ObjectmatchingScript.arrayOfImages.Clear();
        Script<ObjectmatchingScript>("Layout", o =>
        {
            o.sp = Enumerable.Range(0, 14).Select(i => MakeSprite("pic" + i)).ToArray();
            // Each of the three button prefabs carries a collider and DetectCollision for the pair
            // checks.
            o.btn = Enumerable.Range(0, 3).Select(i =>
            {
                GameObject b = EngineHost.Prefab("b" + i);
                b.AddComponent<SpriteRenderer>();
                b.AddComponent<BoxCollider2D>();
                b.AddComponent<DetectCollision>();
                return b;
            }).ToArray();
        });
        matchingObjects lines = Script<matchingObjects>("Lines", m =>
        {
            m.gameObject.AddComponent<AudioSource>();
            Set(m, "rightAudio", Clip("right"));
            Set(m, "wrongAudio", Clip("wrong"));
            Set(m, "particles", EngineHost.Prefab("Particles").transform);
        });
        EngineHost.Run(0.2f);
        // Each picture name n is paired with an object named n followed by a dash.
        string[] names = ObjectmatchingScript.arrayOfImages.ToArray();
        Assert.Equal(3, names.Length);
        AudioSource audio = lines.GetComponent<AudioSource>();
        Vector3 At(string name) => GameObject.Find(name).transform.position;

        // Joining names[0] to the partner of names[1] plays the wrong clip, leaves no Line0 and
        // keeps the start collider on, so that pair can still be tried.
        Stroke(At(names[0]), At(names[1] + "-"), At(names[1] + "-"));
        Assert.Equal("wrong", audio.clip.name);
        Assert.Null(GameObject.Find("Line0"));
        Assert.True(GameObject.Find(names[0]).GetComponent<BoxCollider2D>().enabled);

        // Each correct pair plays the right clip, turns off both colliders and leaves a line that
        // ends on the partner; the lines are named Line1 to Line3 in turn.
        for (int i = 0; i < 3; i++)
        {
            Stroke(At(names[i]), At(names[i] + "-"), At(names[i] + "-"));
            Assert.Equal("right", audio.clip.name);
            Assert.False(GameObject.Find(names[i]).GetComponent<BoxCollider2D>().enabled);
            Assert.False(GameObject.Find(names[i] + "-").GetComponent<BoxCollider2D>().enabled);
            Near(At(names[i] + "-"), GameObject.Find("Line" + (i + 1)).GetComponent<LineRenderer>().GetPosition(1));
        }
        // After the third pair the list is empty and particles appear. The reload comes about 3
        // seconds later: no load after 2.9 s, one load after 3.1 s.
        Assert.Empty(ObjectmatchingScript.arrayOfImages);
        Assert.True(GameObject.Find("Particles(Clone)"));
        EngineHost.Run(2.9f);
        Assert.Equal(0, loads);
        EngineHost.Run(0.2f);
        Assert.Equal(1, loads);
    }

    [Fact]
    public void DraggingTheWordOntoItsPictureSaysTrueSnapsAndReloads()
    {
        // The word sprites are copies with the same names as the pictures, which lets the test
        // compare a word to its picture by sprite name.
        Sprite[] pictures = Enumerable.Range(0, 13).Select(i => MakeSprite("thing" + i)).ToArray();
        Text info = Make("Info").AddComponent<Text>();
        GameObject word = Make("Word", null, false);
        word.AddComponent<Image>();
        word.AddComponent<BoxCollider2D>().isTrigger = true;
        word.AddComponent<stopGlass>();
        word.transform.position = new Vector3(0, -4, 0);
        DrageHandler drag = word.AddComponent<DrageHandler>();
        drag.textinfo = info;
        drag.audiosource = word.AddComponent<AudioSource>();
        drag.right_audio = Clip("right");
        drag.wrong_audio = Clip("wrong");
        Set(drag, "starparticles", EngineHost.Prefab("Stars").transform);
        Script<LoadRandomObjects>("Level", l =>
        {
            l.Sprites = pictures;
            l.WordSprites = pictures.Select(p => MakeSprite(p.name)).ToArray();
            l.randomWord = word;
            l.audiosource = l.gameObject.AddComponent<AudioSource>();
            l.right_audios = Enumerable.Range(0, 13).Select(i => Clip("say" + i)).ToArray();
            l.abc = l.gameObject.AddComponent<Animator>();
        });
        Frames();
        // After one frame the level has shown the word with the sprite of the picture named MyObj,
        // which is tagged object.
        GameObject target = GameObject.Find("MyObj");
        Assert.True(word.activeSelf);
        Assert.Equal(target.GetComponent<SpriteRenderer>().sprite.name, word.GetComponent<Image>().sprite.name);
        Assert.Equal("object", target.tag);
        // The four spots are where the level's pictures are expected; the first picture there that
        // is not the target serves as the wrong drop.
        Vector2[] spots = { new Vector2(-3.3f, 1.4f), new Vector2(0.5f, 1.4f), new Vector2(4.3f, 1.4f), new Vector2(-3.5f, -1.5f) };
        GameObject other = spots.Select(p => Physics2D.OverlapPoint(p).gameObject).First(g => g != target);

        // A stroke that ends away from any picture leaves the word at half scale, with a z scale
        // of 1.
        Stroke(new Vector3(0, -4, 0), new Vector3(0, -3, 0));
        Near(new Vector3(0.5f, 0.5f, 1), word.transform.localScale);

        // Pressing on the word scales it back to 1. Dragging it onto the wrong picture shows False
        // !!!, plays the wrong clip and leaves objectfind false.
        EngineHost.Press(EngineHost.ScreenOf(word.transform.position));
        Frames();
        Near(Vector3.one, word.transform.localScale);
        foreach (Vector3 p in new[] { other.transform.position, other.transform.position })
        {
            EngineHost.Drag(EngineHost.ScreenOf(p));
            Frames();
        }
        Assert.Equal("False !!!", info.text);
        Assert.Equal("wrong", drag.audiosource.clip.name);
        Assert.False(DrageHandler.objectfind);
        // Dragging onto the target, and then 0.2 to its right, shows True !!! and sets objectfind.
        // The word snaps back onto the target's position and the stars are shown.
        foreach (Vector3 p in new[] { target.transform.position, target.transform.position, target.transform.position + new Vector3(0.2f, 0, 0) })
        {
            EngineHost.Drag(EngineHost.ScreenOf(p));
            Frames();
        }
        Assert.Equal("True !!!", info.text);
        Assert.True(DrageHandler.objectfind);
        Near(target.transform.position, word.transform.position);
        Assert.Equal("right", drag.audiosource.clip.name);
        Assert.True(GameObject.Find("Stars(Clone)"));
        // After release the scale returns to 1, and the level reloads within 3 seconds.
        EngineHost.Release(EngineHost.ScreenOf(target.transform.position));
        Frames();
        Near(Vector3.one, word.transform.localScale);
        EngineHost.Run(3f);
        Assert.Equal(1, loads);
    }

    /// <summary>
    /// Builds a draggable piece with a collider and the line Image it fills once it is placed.
    /// </summary>
    private static movepiece1 Piece(string name, Vector3 at, Image line)
    {
        movepiece1 piece = Script<movepiece1>(name, p =>
        {
            p.gameObject.AddComponent<SpriteRenderer>();
            p.gameObject.AddComponent<BoxCollider2D>();
            p.transform.position = at;
            p.line = new[] { line };
        });
        return piece;
    }

    /// <summary>
    /// A place is a trigger collider at a point; the correct place has the same name as the piece.
    /// </summary>
    private static GameObject Place(string name, Vector3 at)
    {
        GameObject place = Make(name);
        place.AddComponent<BoxCollider2D>().isTrigger = true;
        place.transform.position = at;
        return place;
    }

    [Fact]
    public void PieceDroppedOnItsPlaceLocksAndFillsElsewhereGoesBack()
    {
        Image line = Make("Line").AddComponent<Image>();
        line.fillAmount = 0;
        movepiece1 piece = Piece("Star", new Vector3(0, -3, 0), line);
        GameObject wrong = Place("Moon", new Vector3(-2, 2, 0));
        GameObject right = Place("Star", new Vector3(2, 2, 0));
        Frames();

        // While a Dialogueoff dialog is active, dragging has no effect and the piece stays at its
        // start.
        GameObject dialogue = Script<Dialogueoff>("Dialogue").gameObject;
        Stroke(new Vector3(0, -3, 0), new Vector3(2, 2, 0));
        Near(new Vector3(0, -3, 0), piece.transform.position);
        dialogue.SetActive(false);

        // Dropped on the Moon place, the piece returns to its start and the line stays empty.
        Stroke(new Vector3(0, -3, 0), new Vector3(-1, 0, 0), wrong.transform.position, wrong.transform.position);
        Near(new Vector3(0, -3, 0), piece.transform.position);
        Assert.Equal(0f, line.fillAmount);

        // Passing over the correct place but releasing at (-1, 0) also sends the piece back and
        // leaves the place's collider on.
        Stroke(new Vector3(0, -3, 0), right.transform.position, right.transform.position, right.transform.position, new Vector3(-1, 0, 0), new Vector3(-1, 0, 0));
        Near(new Vector3(0, -3, 0), piece.transform.position);
        Assert.True(right.GetComponent<BoxCollider2D>().enabled);

        // Released 0.2 units off the correct place, the piece snaps onto it, fills the line, turns
        // off both colliders and is back at scale 1.
        Stroke(new Vector3(0, -3, 0), new Vector3(1, 0, 0), new Vector3(2.2f, 2, 0), new Vector3(2.2f, 2, 0));
        Near(right.transform.position, piece.transform.position);
        Assert.True(line.fillAmount >= 1f);
        Assert.False(piece.GetComponent<BoxCollider2D>().enabled || right.GetComponent<BoxCollider2D>().enabled);
        Near(Vector3.one, piece.transform.localScale);
    }

    [Fact]
    public void FreeLinesDrawOneColouredLinePerStroke()
    {
        // Each stroke makes one new LineRenderer, named Line0, Line1 and so on, from the first
        // touch point to the last. Each line is 0.2 wide and takes a colour from the 32 entries of
        // LineCompleteColor.
        line_renderer drawer = Script<line_renderer>("Lines");
        Frames();
        Stroke(new Vector3(-1, -1, 0), new Vector3(0, 0, 0), new Vector3(1, 2, 0));
        Stroke(new Vector3(2, 0, 0), new Vector3(2, -3, 0));
        LineRenderer first = GameObject.Find("Line0").GetComponent<LineRenderer>();
        LineRenderer second = GameObject.Find("Line1").GetComponent<LineRenderer>();
        Near(new Vector3(-1, -1, 0), first.GetPosition(0));
        Near(new Vector3(1, 2, 0), first.GetPosition(1));
        Near(new Vector3(2, -3, 0), second.GetPosition(1));
        Assert.Equal(32, drawer.LineCompleteColor.Length);
        Assert.Contains(drawer.LineCompleteColor, c => (Color)c == second.material.color);
        Assert.Equal(0.2f, first.startWidth);
    }
}
