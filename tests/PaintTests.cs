/*
 * Builds small textures in code and checks the colouring and tracing scripts by reading pixels,
 * sprite colours and collider offsets after simulated touches. Picture makes a 64x64 page whose
 * column x = 40 is black and the rest white, and hands it to a colouring script through
 * reflection. The tests then tap or stroke world points and read that script's masked copy of the
 * texture. Sprite.Create is called without a pixels-per-unit value, so the default of 100 applies:
 * world 0 falls on texture pixel 32, and each 0.1 unit is 10 pixels. The tracing tests move
 * col_offset and new_tracing along a row of dots and check that the shape gets the chosen colour.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Paint and tracing, on textures the test makes.</summary>
public class PaintTests : GameTest
{
    private static readonly Color White = Color.white;

    /// <summary>A 64x64 white picture with a black outline column at x = 40; one texture pixel per screen pixel.</summary>
    private newColoring Picture(GameObject parent = null, bool enabled = true) => (newColoring)Picture(typeof(newColoring), parent, enabled);

    /// <summary>The same picture under any of the three colouring scripts, filled as the scene fills it.</summary>
    private MonoBehaviour Picture(System.Type type, GameObject parent = null, bool enabled = true)
    {
        MainCamera.orthographicSize = 6.4f;
        Texture2D texture = new Texture2D(64, 64);
        // The pixels run row by row, so i % 64 is the x coordinate and every row is black at x =
        // 40.
        texture.SetPixels(Enumerable.Range(0, 64 * 64).Select(i => i % 64 == 40 ? Color.black : White).ToArray());
        Texture2D brush = new Texture2D(8, 8);
        // The brush is 8 by 8 pixels, so one tap covers an 8-pixel square.
        brush.SetPixels(Enumerable.Repeat(White, 64).ToArray());
        // The object starts inactive, so every field below is set before the component's Awake and
        // OnEnable run at SetActive(true).
        GameObject go = Make("Picture", parent, false);
        MonoBehaviour c = (MonoBehaviour)go.AddComponent(type);
        go.AddComponent<SpriteRenderer>().sprite = Sprite.Create(texture, new Rect(0, 0, 64, 64), new Vector2(0.5f, 0.5f));
        go.AddComponent<BoxCollider2D>();
        Set(c, "blankPage", true);
        Set(c, "brushTexture", brush);
        // Each colouring type declares its own enum types, so the values are parsed by name from
        // each field's own type.
        Set(c, "action", System.Enum.Parse(type.GetField("action").FieldType, "APPEAR"));
        Set(c, "workOn", System.Enum.Parse(type.GetField("workOn").FieldType, "DRAG"));
        Set(c, "thisItemSelected", true);
        c.enabled = enabled;
        go.SetActive(true);
        return c;
    }

    [Fact]
    public void TouchPaintsTheBrushIntoTheCopyAndBlackOutlinesStay()
    {
        newColoring picture = Picture();
        Texture2D copy = picture.maskedSpriteTexture;
        // The masked copy replaces the sprite's texture: white pixels become transparent, while
        // the black outline pixels are kept.
        Assert.Same(copy, picture.GetComponent<SpriteRenderer>().sprite.texture);
        Assert.Equal(0f, Pixel(copy, 10, 10).a);
        Assert.Equal(Color.black, Pixel(copy, 40, 10));

        // World (0.1, 0.1) maps to pixel 32 + 10 = 42 on each axis. The 8-pixel brush then covers
        // 38 to 45, so 37 and 46 stay clear and the black column at 40 is left untouched.
        Tap(new Vector3(0.1f, 0.1f, 0));
        Assert.Equal(Color.blue, Pixel(copy, 38, 38));
        Assert.Equal(Color.blue, Pixel(copy, 45, 45));
        Assert.Equal(Color.black, Pixel(copy, 40, 40));
        Assert.Equal(0f, Pixel(copy, 37, 38).a);
        Assert.Equal(0f, Pixel(copy, 46, 45).a);

        // This stroke runs from x -0.25 to 0.25 at y -0.2, which is pixels 7 to 57 along row 12.
        // The pixels between samples are filled, and column 40 stays black.
        Stroke(new Vector3(-0.25f, -0.2f, 0), new Vector3(-0.25f, -0.2f, 0), new Vector3(0.25f, -0.2f, 0));
        Assert.Equal(Color.blue, Pixel(copy, 20, 12));
        Assert.Equal(Color.blue, Pixel(copy, 32, 12));
        Assert.Equal(Color.black, Pixel(copy, 40, 12));
    }

    [Theory]
    [InlineData(typeof(newColoring))]
    [InlineData(typeof(newColoring1))]
    [InlineData(typeof(newColoring33))]
    public void ColourModeKeepsTheOutlineAndAStrokeHeldStillStartsNoLineFromItsEnd(System.Type type)
    {
        // Runs the same checks on each of the three colouring scripts, reading maskedSpriteTexture
        // and setting isColor through reflection.
        MonoBehaviour picture = Picture(type);
        Texture2D copy = Get<Texture2D>(picture, "maskedSpriteTexture");
        Set(picture, "isColor", true);
        Tap(new Vector3(0.1f, 0.1f, 0));
        Assert.Equal(Color.blue, Pixel(copy, 42, 42));
        Assert.Equal(Color.black, Pixel(copy, 40, 42));
        // With AppControllerNew.isRemover on, the same tap clears the painted pixels back to
        // transparent but leaves the outline. The flag is reset afterwards so later taps paint
        // again.
        AppControllerNew.isRemover = true;
        Tap(new Vector3(0.1f, 0.1f, 0));
        Assert.Equal(0f, Pixel(copy, 42, 42).a);
        Assert.Equal(Color.black, Pixel(copy, 40, 42));
        AppControllerNew.isRemover = false;

        // This press, drag and release at x -0.2 ends a stroke near pixel x 12. The next stroke at
        // x 0.2 paints around x 52, and pixel 30, between the two, stays clear. That shows no line
        // is drawn from the old stroke's end to the new stroke's start.
        EngineHost.Press(EngineHost.ScreenOf(new Vector3(-0.2f, -0.2f, 0)));
        Frames();
        EngineHost.Drag(EngineHost.ScreenOf(new Vector3(-0.2f, -0.1f, 0)));
        Frames(2);
        EngineHost.Release(EngineHost.ScreenOf(new Vector3(-0.2f, -0.1f, 0)));
        Frames();
        Stroke(new Vector3(0.2f, -0.2f, 0), new Vector3(0.2f, -0.1f, 0));
        Assert.Equal(Color.blue, Pixel(copy, 52, 22));
        Assert.Equal(0f, Pixel(copy, 30, 22).a);
    }

    [Fact]
    public void SwatchesPickTheColourAndEnableThePictureTheEraserClearsAndDialogsOrOutsideTouchesPaintNothing()
    {
        GameObject coloring = Make("Coloring");
        Make("Other", coloring);
        // The picture starts disabled, so the first tap paints nothing until a swatch enables it.
        newColoring picture = Picture(coloring, enabled: false);
        Texture2D copy = picture.maskedSpriteTexture;
        PlayerPrefs.SetInt("image", 1);
        colorpicker red = Touchable<colorpicker>("Red", new Vector3(2, 4, 0), p => { p.gameObject.AddComponent<SpriteRenderer>().color = Color.red; p.coloring = coloring; });
        colorpicker rubber = Touchable<colorpicker>("rubber", new Vector3(-2, 4, 0), p => p.coloring = coloring);
        Tap(new Vector3(0.1f, 0.1f, 0));
        Assert.Equal(0f, Pixel(copy, 40 - 2, 40).a);

        // Tapping the red swatch enables the picture and sets AppControllerNew.c to the colour of
        // the swatch's sprite.
        Tap(new Vector3(2, 4, 0));
        Assert.True(picture.enabled);
        Assert.Equal(Color.red, AppControllerNew.c);
        Tap(new Vector3(0.1f, 0.1f, 0));
        Assert.Equal(Color.red, Pixel(copy, 42, 42));

        // While a dial_check dialog is active, a tap over pixel (12, 12) paints nothing.
        GameObject dialog = Script<dial_check>("Dialog").gameObject;
        Tap(new Vector3(-0.2f, -0.2f, 0));
        Assert.Equal(0f, Pixel(copy, 12, 12).a);
        dialog.SetActive(false);
        // World (1.5, -2) lies outside the picture, which is only 0.64 units wide. So the red
        // count stays at 8 x 8 - 8 = 56: the single brush square at (42, 42), minus its 8 pixels
        // in the black column.
        Tap(new Vector3(1.5f, -2f, 0));
        Assert.Equal(8 * 8 - 8, copy.GetPixels().Count(c => c == Color.red));

        // The picture is disabled again to show that the rubber swatch also re-enables it; the
        // rubber's tap then erases (42, 42) and keeps the outline.
        picture.enabled = false;
        Tap(new Vector3(-2, 4, 0));
        Assert.True(picture.enabled);
        Tap(new Vector3(0.1f, 0.1f, 0));
        Assert.Equal(0f, Pixel(copy, 42, 42).a);
        Assert.Equal(Color.black, Pixel(copy, 40, 42));
    }

    /// <summary>A trace: draw is the tracing object itself, its collider a small circle moved dot by dot.</summary>
    private static GameObject Shape(Vector3 at)
    {
        // The shape carries color_assign and a SpriteRenderer, whose colour the tracing tests read
        // once a trace is complete.
        GameObject shape = Make("Shape");
        shape.AddComponent<SpriteRenderer>();
        shape.AddComponent<color_assign>();
        shape.transform.position = at;
        return shape;
    }

    [Fact]
    public void ColOffsetMovesTheTargetDotByDotRestartsOnEarlyLiftAndColoursWhenComplete()
    {
        Vector2[] dots = { new Vector2(0, 0), new Vector2(1, 0), new Vector2(2, 0), new Vector2(3, 0) };
        GameObject shape = Shape(new Vector3(0, 3, 0));
        GameObject other = Make("Other", null, false);
        // The trace's own circle collider, radius 0.3, is the moving target. position lists the
        // dots it steps through, one unit apart, and other is the object shown when the trace is
        // complete.
        col_offset trace = Script<col_offset>("Trace", t =>
        {
            t.gameObject.AddComponent<CircleCollider2D>().radius = 0.3f;
            t.draw = t.gameObject;
            t.color = shape;
            t.position = dots;
            t.d = true;
            t.other = other;
        });
        CircleCollider2D target = trace.GetComponent<CircleCollider2D>();
        Touchable<colorPickerTrac>("Green", new Vector3(-3, -3, 0), p => p.gameObject.AddComponent<SpriteRenderer>().color = new Color(0, 1, 0, 1));
        // Tapping the green picker stores its sprite colour in the static color_assign.myColor,
        // which is later applied to the shape when the trace completes.
        Tap(new Vector3(-3, -3, 0));
        Assert.Equal(new Color(0, 1, 0, 1), color_assign.myColor);

        // A stroke that starts on dot 0 and lifts there resets progress: count is 0, the target is
        // back on dot 0, and check stays false.
        Stroke(new Vector3(0, 0, 0), new Vector3(0, 0, 0));
        Assert.Equal(0, col_offset.count);
        Near(dots[0], target.offset);
        Assert.False(col_offset.check);

        // A stroke through dots 0, 1 and 2 completes the trace: the shape turns green, check
        // becomes true, count resets to 0 and other is shown.
        Stroke(new Vector3(0, 0, 0), new Vector3(0, 0, 0), new Vector3(1, 0, 0), new Vector3(2, 0, 0));
        Assert.Equal(new Color(0, 1, 0, 1), shape.GetComponent<SpriteRenderer>().color);
        Assert.True(col_offset.check);
        Assert.Equal(0, col_offset.count);
        Assert.True(other.activeSelf);
    }

    [Fact]
    public void NewTracingHidesPassedDotsKeepsDoubleProgressAndColoursWhenComplete()
    {
        GameObject shape = Shape(new Vector3(0, 3, 0));
        // Four child dots sit one unit apart, and the double tag changes how much each reached dot
        // adds to count.
        new_tracing trace = Script<new_tracing>("Trace", t =>
        {
            t.gameObject.AddComponent<CircleCollider2D>().radius = 0.3f;
            t.gameObject.tag = "double";
            for (int i = 0; i < 4; i++) Make("Dot" + i, t.gameObject).transform.localPosition = new Vector3(i, 0, 0);
            t.draw = t.gameObject;
            t.color = shape;
        });
        Frames();
        // Under the double tag, holding on dot 0 hides it and sets count to 2, while dot 1 stays
        // visible.
        Stroke(new Vector3(0, 0, 0), new Vector3(0, 0, 0));
        Assert.Equal(2, trace.count);
        Assert.False(trace.transform.GetChild(0).gameObject.activeSelf);
        Assert.True(trace.transform.GetChild(1).gameObject.activeSelf);

        // Without the tag, a stroke that starts at (1, 0) resets the trace: count goes to 0, dot 0
        // is shown again and the collider offset returns to zero.
        trace.tag = "Untagged";
        Stroke(new Vector3(1, 0, 0));
        Assert.Equal(0, trace.count);
        Assert.True(trace.transform.GetChild(0).gameObject.activeSelf);
        Near(Vector2.zero, trace.GetComponent<Collider2D>().offset);

        // A full stroke through dots 0 to 2 sets the static check, gives the shape the script's
        // completion colour and leaves no dot visible.
        Stroke(new Vector3(0, 0, 0), new Vector3(0, 0, 0), new Vector3(1, 0, 0), new Vector3(2, 0, 0));
        Assert.True(new_tracing.check);
        Assert.Equal(new Color(255, 255, 0), shape.GetComponent<SpriteRenderer>().color);
        Assert.DoesNotContain(Children(trace.transform), dot => dot.activeSelf);
    }

    [Fact]
    public void TracingColorKeepsOnlyTheBlackOutlineAndLinedrawDrawsAndHidesItsLine()
    {
        // This light colour and white are both cleared to transparent, leaving only the black
        // pixel, and the masked sprite uses 27 pixels per unit.
        Color marked = new Color(0.7647059f, 0.9137255f, 0.9843137f, 1);
        Texture2D texture = new Texture2D(3, 1);
        texture.SetPixels(new[] { Color.black, marked, White });
        tracing_color outline = Script<tracing_color>("Outline", t =>
            t.gameObject.AddComponent<SpriteRenderer>().sprite = Sprite.Create(texture, new Rect(0, 0, 3, 1), new Vector2(0.5f, 0.5f)));
        Sprite masked = outline.GetComponent<SpriteRenderer>().sprite;
        Assert.Equal(27f, masked.pixelsPerUnit);
        Assert.Equal(new[] { 1f, 0f, 0f }, masked.texture.GetPixels().Select(c => c.a));
        Assert.Equal(Color.black, Pixel(masked.texture, 0, 0));

        LineRenderer line = Make("Line").AddComponent<LineRenderer>();
        // The line starts hidden. A press on the dot and a drag to (2, 1) show it from the dot to
        // the drag point at width 0.3. Releasing sets the width to 0 and clears the static
        // dragging flag.
        linedraw draw = Touchable<linedraw>("Dot", new Vector3(-1, -1, 0), l => l.obj = new[] { line });
        Frames();
        Assert.False(line.enabled);
        EngineHost.Press(EngineHost.ScreenOf(new Vector3(-1, -1, 0)));
        Frames();
        EngineHost.Drag(EngineHost.ScreenOf(new Vector3(2, 1, 0)));
        Frames();
        Assert.True(line.enabled);
        Near(new Vector3(-1, -1, 0), line.GetPosition(0));
        Near(new Vector2(2, 1), (Vector2)line.GetPosition(1));
        Assert.Equal(0.3f, line.startWidth);
        EngineHost.Release(EngineHost.ScreenOf(new Vector3(2, 1, 0)));
        Frames();
        Assert.Equal(0f, line.startWidth);
        Assert.False(linedraw.dragging);
    }
}
