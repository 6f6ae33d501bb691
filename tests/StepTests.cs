/*
 * These xUnit scene tests check the tool steps of a grooming game by building each step's objects
 * in code and driving pointer input and simulated time through the shared `Engine`. A step
 * component is made with `Step`, which wires its drag, hidden next object and effect prefab. It is
 * then pressed and held with `Hold` or rubbed with `Rub`, and the tests assert on sprite alpha,
 * the drag's `check2` flag and what is shown afterwards. `LastContact` checks the common ending:
 * one more rub clears `check2`, and about a second after release the next object is active.
 */
using UnityEngine;
using Xunit;

public class StepTests : SceneTest
{
    /// <summary>
    /// Makes a sprite with a starting alpha and a `CircleCollider2D`, so a tool's collider can
    /// touch it.
    /// </summary>
    static SpriteRenderer Sprite(string name, float alpha, string tag = "Untagged")
    {
        var s = Make<SpriteRenderer>(name, tag: tag);
        s.color = new Color(1, 1, 1, alpha);
        s.gameObject.AddComponent<CircleCollider2D>();
        return s;
    }

    /// <summary>
    /// Builds a tool of type `T` with collider `TCollider` and fills the fields every step shares.
    /// `dynamic` lets one helper serve all step classes, so each `T` must have `drag2`,
    /// `actionNext` and `effect`, or the assignments throw at run time.
    /// </summary>
    static T Step<T, TCollider>(out Dragable2 drag, out GameObject next, float x = 5) where T : MonoBehaviour, new() where TCollider : Collider2D, new()
    {
        dynamic step = Tool<T, TCollider>(out drag, x);
        step.drag2 = drag;
        // `next` starts inactive, so a test can tell when the step turns it on.
        step.actionNext = next = Make("Next", active: false);
        step.effect = Engine.Prefab("Effect");
        return step;
    }

    /// <summary>Picks up a tool and holds its head over a point for a while.</summary>
    static void Hold(Dragable2 drag, float x, float y, float seconds)
    {
        Engine.Frame();
        Engine.Press(At(drag.gameObject));
        // The pointer goes one unit above the target. `Brush_PlaysItsSoundOnlyOnHairOrANail` uses
        // the same offset, with `At(4, 4)` for a nail at (4, 3).
        Engine.Move(At(x, y + 1));
        Engine.Run(seconds);
    }

    /// <summary>The last contact of a step: the drag stops, and a second later the next step shows.</summary>
    static void LastContact(Dragable2 drag, GameObject next)
    {
        // Callers have already made the earlier contacts, so this single rub is the final one.
        Rub(drag.gameObject, Vector3.zero, 1);
        Assert.False(drag.check2);
        Engine.Release();
        // 1.02 s gives a small margin past the one-second delay.
        Engine.Run(1.02f);
        Assert.True(next.activeSelf);
    }

    /// <summary>
    /// A 4 by 2 box collider tagged "Toc" forms the area the water, comb and dryer tests hold over.
    /// </summary>
    static GameObject Hair()
    {
        var hair = Make("Toc", tag: "Toc");
        hair.AddComponent<BoxCollider2D>().size = new Vector2(4, 2);
        return hair;
    }

    [Fact]
    public void Water_FadesInWhileHeldOverTheHair_FullAlphaEndsTheStep()
    {
        Hair();
        var water = Sprite("Nuoc", 0);
        var step = Step<CheckColider, EdgeCollider2D>(out var drag, out var next);
        step.nuoc = water.gameObject;
        // Two seconds of holding give an alpha near 0.5, so the fade runs at about 0.25 per second
        // and reaches 1 after about four seconds. The `Run(2.1f)` below covers the rest.
        Hold(drag, 0, 0, 2);
        Assert.InRange(water.color.a, 0.45f, 0.55f);
        Assert.True(drag.check2);
        Engine.Run(2.1f);
        Assert.False(drag.check2);
        // `nvChinh` must have been sent the "Cuoi" trigger by the time the step ends.
        Assert.Contains("Cuoi", nvChinh.triggers);
        Engine.Release();
        Engine.Run(1.02f);
        Assert.True(next.activeSelf);
        Assert.Equal(new Vector3(2.9f, -6), drag.transform.position);
        // Unity's `==` treats a destroyed object as null, so this checks that the step component
        // removed itself.
        Assert.True(step == null);
    }

    [Fact]
    public void CombAndDryer_EndOnlyWhenTheirFadesAreDone()
    {
        Hair();
        var comb = Step<Luoc, CircleCollider2D>(out var combDrag, out _);
        var wetHair = Sprite("TocUot", 1);
        var water = Sprite("Nuoc", 0.5f);
        comb.toc = wetHair.gameObject;
        comb.nuoc = water.gameObject;
        Hold(combDrag, 0, 0, 1.1f);
        // After 1.1 s the water is gone, yet the comb is still active, so clearing the water alone
        // does not end the step.
        Assert.True(water.color.a <= 0 && combDrag.check2);
        Engine.Run(1);
        Assert.False(combDrag.check2);
        Engine.Release();

        var dryer = Step<MaySay, CircleCollider2D>(out var dryDrag, out _);
        var dryHair = Sprite("TocRoi", 0);
        // The same water sprite is reused at full alpha so the dryer has something to fade.
        water.color = new Color(1, 1, 1, 1);
        dryer.nuoc = water.gameObject;
        dryer.tocRoi = dryHair.gameObject;
        Hold(dryDrag, 0, 0, 2.1f);
        // After 2.1 s the dry hair is fully shown while the water is still above 0.4, and the step
        // goes on until the water's fade ends.
        Assert.True(dryHair.color.a >= 1 && water.color.a > 0.4f && dryDrag.check2);
        Engine.Run(2.1f);
        Assert.False(dryDrag.check2);
    }

    [Fact]
    public void Shower_RinsesItsBubblesThenFadesBackToTheFirstBackground()
    {
        var shower = Step<VoiHoaSen, BoxCollider2D>(out var drag, out var next);
        shower.sttXaPhong = 2;
        shower.panel = Make<Animator>("Panel", active: false).gameObject;
        shower.bg1 = Make("Bg1", active: false);
        shower.bg2 = Make("Bg2");
        shower.nvChinh = nvChinh.gameObject;
        nvChinh.transform.localScale = new Vector3(1.5f, 1.5f);
        // Three bubbles at x = -1, 1 and 3 lie along the drag path, and `sttXaPhong` is set to 2.
        var bubbles = new[] { Make("Bubble1", tag: "XaPhong", x: -1), Make("Bubble2", tag: "XaPhong", x: 1), Make("Bubble3", tag: "XaPhong", x: 3) };
        foreach (var b in bubbles) { b.AddComponent<CircleCollider2D>(); b.AddComponent<ParticleSystem>(); }
        Hold(drag, -1, 0, 0.1f);
        Engine.Move(At(1, 1));
        Engine.Run(0.1f);
        Engine.Move(At(3, 1));
        Engine.Release();
        // The middle bubble, passed over mid-drag, must have its collider disabled and its
        // particle loop switched off.
        Assert.False(bubbles[1].GetComponent<CircleCollider2D>().enabled || bubbles[1].GetComponent<ParticleSystem>().loop);
        // 4.8 s after release the step is still running, and 7.0 s after release it has ended.
        Engine.Run(4.8f);
        Assert.True(drag.check2);
        Engine.Run(2.2f);
        Assert.False(drag.check2);
        Assert.Equal(new[] { "FadeOut" }, shower.panel.GetComponent<Animator>().triggers);
        Engine.Run(1.5f);
        // 1.5 s after the fade-out trigger, the next step, `bg1` and the panel are shown and `bg2`
        // is hidden.
        Assert.True(next.activeSelf && shower.bg1.activeSelf && !shower.bg2.activeSelf && shower.panel.activeSelf);
        Engine.Run(0.1f);
        Assert.Equal(new Vector3(0, -1.82f), nvChinh.transform.position);
        // The character's scale returns from 1.5 to 1, and its position is reset.
        Assert.Equal(new Vector3(1, 1), nvChinh.transform.localScale);
        Engine.Run(1.1f);
        Assert.False(shower.panel.activeSelf);
    }

    [Fact]
    public void Brush_PlaysItsSoundOnlyOnHairOrANail()
    {
        var brush = Tool<Choi, CircleCollider2D>(out var drag);
        brush.audioClip = Clip("brush", 0.1f);
        // The cheek has a collider but keeps the default tag, so touching it must stay silent.
        Make("Cheek", x: -4).AddComponent<CircleCollider2D>();
        Sprite("Nail", 0, "MongTay").transform.position = new Vector3(4, 3);
        Hold(drag, -4, 0, 0.3f);
        Assert.False(audio.effectSource.isPlaying);
        Engine.Move(At(4, 4));
        Engine.Frame();
        Assert.True(audio.effectSource.isPlaying);
    }

    [Fact]
    public void Haircut_SixthScissorContactSwapsTheNewHair_PiecesDrop()
    {
        var hair = Sprite("Hair", 1, "CatToc");
        var strands = Make("Strands", hair.gameObject);
        var scissors = Step<KeoCatToc, CircleCollider2D>(out var drag, out var next);
        scissors.listTocRoi = new[] { Engine.Prefab("Piece"), Engine.Prefab("Piece"), Engine.Prefab("Piece") };
        scissors.tocMoi = UnityEngine.Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), new Vector2(0, 0));
        // Five rubs drop at least one piece but keep the old strands, and `LastContact` makes the
        // sixth.
        Rub(drag.gameObject, Vector3.zero, 5);
        Assert.NotNull(GameObject.Find("Piece(Clone)"));
        Assert.True(drag.check2 && strands.activeSelf);
        LastContact(drag, next);
        Assert.Same(scissors.tocMoi, hair.sprite);
        Assert.False(strands.activeSelf);
    }

    [Fact]
    public void Shave_EachStrokeFadesTheBeardATenth_ZeroEndsTheStep()
    {
        var beard = Sprite("Beard", 1, "Rau");
        var razor = Step<MayCatToc_Mk, CircleCollider2D>(out var drag, out var next);
        razor.rau = beard.gameObject;
        razor.listTocRoi = new[] { Engine.Prefab("Piece"), Engine.Prefab("Piece"), Engine.Prefab("Piece") };
        // Nine strokes at a tenth each take the beard from 1 to about 0.1, so the step is still
        // running. The tenth stroke, in `LastContact`, ends it.
        Rub(drag.gameObject, Vector3.zero, 9);
        Assert.InRange(beard.color.a, 0.09f, 0.11f);
        Assert.True(drag.check2);
        LastContact(drag, next);
    }

    [Fact]
    public void Towel_EachWipeFadesEveryDirtMark_CleanMarksEndTheStep()
    {
        // The marks start at 0.05 and four wipes leave about 0.01, so each wipe removes about
        // 0.01. The second mark lies away from the towel yet fades too.
        var marks = new[] { Sprite("VetBan1", 0.05f, "VetBan"), Sprite("VetBan2", 0.05f, "VetBan") };
        marks[1].transform.position = new Vector3(-4, -3);
        var towel = Step<KhanLau, CircleCollider2D>(out var drag, out var next);
        towel.listVetBan = new[] { marks[0].gameObject, marks[1].gameObject };
        Rub(drag.gameObject, Vector3.zero, 4);
        Assert.InRange(marks[1].color.a, 0.005f, 0.015f);
        Assert.True(drag.check2);
        LastContact(drag, next);
    }

    [Fact]
    public void SprayBottle_ShowsItsSprayOnlyWhilePressed()
    {
        var bottle = Make<BinhXit>("Bottle");
        bottle.gameObject.AddComponent<CircleCollider2D>();
        var animator = bottle.gameObject.AddComponent<Animator>();
        bottle.objectSetTrue = Make("Spray", active: false);
        Engine.Frame();
        Engine.Press(At(0, 0));
        // While pressed, the spray is shown and the bottle's animator is off. Release reverses
        // both.
        Assert.True(bottle.objectSetTrue.activeSelf && !animator.enabled);
        Engine.Release();
        Assert.False(bottle.objectSetTrue.activeSelf || !animator.enabled);
    }

    [Fact]
    public void NailPolish_FadesInOnTheTouchedNail_AFullNailEndsTheStep()
    {
        var nail = Sprite("Nail", 0, "MongTay");
        var brush = Step<DuaMongTay, CircleCollider2D>(out var drag, out var next);
        brush.vetmongTay = Make("Polish", active: false);
        Hold(drag, 0, 0, 2);
        // Touching the nail turns on the polish object, and its alpha follows the same roughly
        // two-second half fade as the water test.
        Assert.True(brush.vetmongTay.activeSelf);
        Assert.InRange(nail.color.a, 0.45f, 0.55f);
        Engine.Run(2.1f);
        Assert.False(drag.check2);
        Engine.Release();
        Engine.Run(1.02f);
        Assert.True(next.activeSelf && brush == null);
    }
}
