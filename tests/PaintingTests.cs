/*
 * Checks the painting component's modes on 100x100 pictures at 100 pixels a unit, so a world point
 * maps to pixel 50 plus 100 times its offset from the picture's centre. Each test lays pictures
 * side by side, paints strokes by pressing, moving and releasing at world points, then reads
 * single pixels back from the sprite texture. The first test follows a whole step: it reveals a
 * cover texture, fires the next step once enough is revealed, then rubs with a pen to fire a
 * second step. The last test checks the colour-matching rule on its own.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PaintingTests : SceneTest
{
    static readonly Color red = new Color(1, 0, 0);

    /// <summary>
    /// Fills a 100x100 texture with one colour; 10000 is its pixel count.
    /// </summary>
    static Texture2D Filled(Color c)
    {
        var t = new Texture2D(100, 100);
        t.SetPixels(Enumerable.Repeat(c, 10000).ToArray());
        return t;
    }

    /// <summary>A 100x100 picture at 100 pixels a unit, brush R 10, painting red.</summary>
    static DrawnFinal Picture(DrawnFinal.MODE mode, Texture2D start, Texture2D cover = null, float x = 0)
    {
        var render = Make<SpriteRenderer>("Picture", x: x);
        // A null start leaves the renderer without a sprite. The TEXT test passes null and still
        // reads pixels back afterwards, so the component supplies the texture itself.
        if (start != null) render.sprite = Sprite.Create(start, new Rect(0, 0, 100, 100), new Vector2(0.5f, 0.5f));
        var draw = render.gameObject.AddComponent<DrawnFinal>();
        draw.mode = mode;
        draw.R = 10;
        draw.fixCicle = 100;
        draw.coverTex = cover;
        draw.thing2Checks = new[] { render.gameObject };
        draw.myColor = red;
        return draw;
    }

    static Color Pixel(DrawnFinal d, int x, int y) { return d.GetComponent<SpriteRenderer>().sprite.texture.GetPixel(x, y); }

    static void Stroke(float x0, float x1, float y) { Engine.Press(At(x0, y)); Engine.Move(At(x1, y)); Engine.Release(); }

    [Fact]
    public void Painting_TextRevealsTheCover_ACoveredPictureShowsTheNextStep_ThePenThenRubsItClear()
    {
        var blue = new Color(0, 0, 1);
        var draw = Picture(DrawnFinal.MODE.TEXT, null, Filled(blue));
        draw.actionNext = Make("Next", active: false);
        draw.currentObject = Make("Hint");
        draw.objectVisible = Make("Outline");
        draw.actionNext1 = Make("Next1", active: false);
        draw.currentObject1 = Make("Hint1");
        draw.effect = Engine.Prefab("Effect");
        var pen = Make("Pen", x: 4, y: 4);
        pen.AddComponent<CircleCollider2D>();
        pen.AddComponent<Dragable2>();
        draw.pen1 = pen.transform;
        Engine.Frame();

        // A stroke from -0.3 to 0.3 at y 0 with radius 10 covers row 50 from pixel 20 to 80. Pixel
        // (50,45) lies inside and shows the cover's blue. Pixels (50,90) and (6,54) lie far
        // outside and keep alpha 0.002.
        Stroke(-0.3f, 0.3f, 0);
        Assert.Equal(blue, Pixel(draw, 50, 45));
        Assert.Equal(0.002f, Pixel(draw, 50, 90).a, 4);
        Assert.Equal(0.002f, Pixel(draw, 6, 54).a, 4);
        Assert.False(draw.actionNext.activeSelf);
        // These rows run from y -0.5 to about 0.7 in steps of 0.15 and reach x ±0.6, so they cover
        // the whole picture. Afterwards the next step is on, the hint is destroyed and the outline
        // is hidden.
        for (float y = -0.5f; y < 0.75f; y += 0.15f) Stroke(-0.6f, 0.6f, y);
        Assert.True(draw.actionNext.activeSelf && draw.currentObject == null && !draw.objectVisible.activeSelf);
        Assert.Equal(blue, Pixel(draw, 99, 99));

        // After 0.6 seconds the pen is dragged over the same rows. One more frame lets the second
        // step fire.
        Engine.Run(0.6f);
        Engine.Press(At(pen));
        for (float y = -0.5f; y < 0.75f; y += 0.15f) { Engine.Move(At(-0.6f, y)); Engine.Move(At(0.6f, y)); }
        Engine.Frame();
        Assert.True(draw.actionNext1.activeSelf && !draw.currentObject1.activeSelf);
    }

    [Fact]
    public void PaintModes_CoOnlyWhereAlphaIsOverATenth_BigCoReachesThreeTimesFurther_DelRubsOut()
    {
        var half = Filled(Color.white);
        // The right half of the CO picture gets alpha exactly 0.1. CO paints only where alpha is
        // above that, so only the left half takes paint.
        for (int x = 50; x < 100; x++) for (int y = 0; y < 100; y++) half.SetPixel(x, y, new Color(1, 1, 1, 0.1f));
        var co = Picture(DrawnFinal.MODE.CO, half, x: -4);
        var big = Picture(DrawnFinal.MODE.BIGCO, Filled(Color.white));
        var del = Picture(DrawnFinal.MODE.DEL, Filled(Color.white), x: 4);
        Engine.Frame();
        // The CO picture sits at x -4, so this stroke crosses pixels 10 to 90 on row 50. (20,45)
        // turns red and (70,45) keeps its 0.1 white. (20,65) is 15 rows off the stroke and stays
        // white.
        Stroke(-4.4f, -3.6f, 0);
        Assert.Equal(red, Pixel(co, 20, 45));
        Assert.Equal(new Color(1, 1, 1, 0.1f), Pixel(co, 70, 45));
        Assert.Equal(Color.white, Pixel(co, 20, 65));
        // A single point at (-4.2, -0.3) paints around pixel (30, 20). Pixel (25,15) is about 7
        // away, inside radius 10, so it turns red.
        Stroke(-4.2f, -4.2f, -0.3f);
        Assert.Equal(red, Pixel(co, 25, 15));
        Stroke(-0.4f, 0.4f, 0);
        // BIGCO reaches three times the radius. (20,65) is 15 rows off the stroke and turns red;
        // (20,80) is 30 rows off and stays white.
        Assert.Equal(red, Pixel(big, 20, 65));
        Assert.Equal(Color.white, Pixel(big, 20, 80));
        Stroke(3.6f, 4.4f, 0);
        // DEL leaves pixels under the stroke black at alpha 0.02 and leaves pixels 20 rows away
        // untouched.
        Assert.Equal(new Color(0, 0, 0, 0.02f), Pixel(del, 50, 45));
        Assert.Equal(Color.white, Pixel(del, 50, 70));
    }

    [Fact]
    public void PaintModes_AddTextStampsItsVisiblePixels_SevelChangesColour_BoundModesPaintEdgeRings()
    {
        var stamp = Picture(DrawnFinal.MODE.ADDTEXT, Filled(Color.white), x: -4.5f);
        stamp.muc = Filled(new Color(0, 1, 0));
        // Only the stamp texture's corner pixel is transparent; the rest stays green.
        stamp.muc.SetPixel(0, 0, new Color(0, 0, 0, 0));
        var sevel = Picture(DrawnFinal.MODE.SEVEL, Filled(Color.white), x: -1.5f);
        var yellow = Picture(DrawnFinal.MODE.YELLOWBOUND, Filled(Color.white), x: 1.5f);
        var rings = Picture(DrawnFinal.MODE.INVISIONBOUND, Filled(Color.white), x: 4.5f);
        Engine.Frame();
        // A single point at the picture's centre stamps green at (50,50) but not at (25,25) or
        // (80,80). A second point lands near pixel (10,10) and reaches (5,5).
        Stroke(-4.5f, -4.5f, 0);
        Assert.Equal(new Color(0, 1, 0), Pixel(stamp, 50, 50));
        Assert.Equal(Color.white, Pixel(stamp, 25, 25));
        Assert.Equal(Color.white, Pixel(stamp, 80, 80));
        Stroke(-4.9f, -4.9f, -0.4f);
        Assert.Equal(new Color(0, 1, 0), Pixel(stamp, 5, 5));
        // SEVEL's colour is no longer red even though no stroke has touched that picture yet.
        Assert.NotEqual(red, sevel.myColor);
        // Both bound modes paint red five rows below the stroke. YELLOWBOUND shows pure yellow
        // four rows above. INVISIONBOUND shows channels above 1, with alpha 0.8 one row below and
        // 0.5 four rows above.
        Stroke(1.1f, 1.9f, 0);
        Assert.Equal(red, Pixel(yellow, 50, 45));
        Assert.Equal(Color.yellow, Pixel(yellow, 50, 54));
        Stroke(4.1f, 4.9f, 0);
        Assert.Equal(red, Pixel(rings, 50, 45));
        Assert.Equal(new Color(1.1f, 0.1f, 0.1f, 0.8f), Pixel(rings, 50, 49));
        Assert.Equal(new Color(1.2f, 0.2f, 0.2f, 0.5f), Pixel(rings, 50, 54));
    }

    [Fact]
    public void ColorDesCompare_MatchesUnderAnRgbDistanceOfATenth_IgnoringAlpha()
    {
        Assert.True(ColorDes.Compare(new Color(0.5f, 0.5f, 0.5f, 1), new Color(0.55f, 0.55f, 0.55f, 0)));
        Assert.False(ColorDes.Compare(new Color(0.5f, 0.5f, 0.5f), new Color(0.56f, 0.56f, 0.56f)));
    }
}
