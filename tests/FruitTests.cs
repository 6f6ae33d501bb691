/*
 * Checks the fruit stages: the spawner throws fruits that the knife cuts until the twentieth cut
 * ends the stage, each fruit tag gets its own slice, and a thrown fruit's flight is checked. It
 * also checks the pointer followers, the bowl that takes six fruits and brings the blender, and
 * the blender, pouring and drink steps that follow. Each check drives time and pointer input
 * through Engine and asserts on positions, activity, fill amounts and spawned clones.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FruitTests : SceneTest
{
    /// <summary>
    /// The seven slice prefabs are indexed like the seven fruit tags, and the knife's small 0.3
    /// radius limits a cut to the fruit under the pointer.
    /// </summary>
    static VetChem Knife(GameObject manChoi)
    {
        var knife = Make<VetChem>("Knife");
        knife.gameObject.AddComponent<CircleCollider2D>().radius = 0.3f;
        knife.hoaQua = Enumerable.Range(0, 7).Select(i => Engine.Prefab("Slice" + i)).ToArray();
        knife.manChoi = manChoi;
        knife.actionNext = Make("Next", active: false);
        return knife;
    }

    [Fact]
    public void Slicing_FruitsAreThrownEverySecond_TheKnifeCutsThem_TheTwentiethCutEndsTheStage()
    {
        var fruit = Engine.Prefab("Fruit");
        fruit.tag = "QuaCam";
        fruit.AddComponent<CircleCollider2D>();
        fruit.AddComponent<Fruit>();
        var spawner = Make<InstanceHoaQua>("ManChoi");
        spawner.listHoaQua = new[] { fruit };
        var knife = Knife(spawner.gameObject);
        Engine.Frame();
        // The press starts at (0,4.5), away from thrown fruits. After that, each loop step either
        // jumps the pointer onto the first fruit clone found or lets a plain frame pass. The
        // 2500-frame cap ends the loop if the stage never finishes.
        Engine.Press(At(0, 4.5f));
        for (int frame = 0; frame < 2500 && !knife.actionNext.activeSelf; frame++)
        {
            var target = GameObject.Find("Fruit(Clone)");
            if (target == null) Engine.Frame(); else Engine.Move(At(target));
        }
        Assert.True(knife.actionNext.activeSelf);
        // Ending the stage destroys the spawner. Slice0 appears because every thrown fruit has the
        // tag "QuaCam", which is first in the tag order.
        Assert.True(spawner == null);
        Assert.NotNull(GameObject.Find("Slice0(Clone)"));
        Engine.Release();
        // After 3.1 s, longer than a thrown fruit's flight in AThrownFruitRisesFallsBackAndIsGone,
        // no fruit clone is left.
        Engine.Run(3.1f);
        Assert.Null(GameObject.Find("Fruit(Clone)"));
    }

    [Fact]
    public void Knife_CutsEachKindWithItsSlice_EndsOnExactlyTheTwentiethCut()
    {
        string[] tags = { "QuaCam", "QuaChuoi", "QuaDao", "QuaDau", "QuaDau1", "QuaDua", "QuaXoai" };
        var knife = Knife(Make("ManChoi"));
        // Twenty fruits lie in two rows, y 2 for the first ten and y -2 for the rest, at x -5 to
        // 4, one unit apart. Fruit i gets tag i % 7, so its cut must spawn "Slice" + i % 7.
        var fruits = Enumerable.Range(0, 20).Select(i => Make("Fruit", tag: tags[i % 7], x: -5 + i % 10, y: i < 10 ? 2 : -2)).ToList();
        foreach (var f in fruits) f.AddComponent<CircleCollider2D>().radius = 0.3f;
        Engine.Press(At(0, 4.5f));
        for (int i = 0; i < 20; i++)
        {
            // The stage must not end before the twentieth cut: cut 19 still leaves actionNext
            // inactive.
            Assert.False(knife.actionNext.activeSelf);
            Engine.Move(At(fruits[i]));
            Engine.Frame();
            Assert.False(fruits[i].activeSelf);
            Assert.NotNull(GameObject.Find("Slice" + (i % 7) + "(Clone)"));
        }
        Assert.True(knife.actionNext.activeSelf);
        Assert.True(knife.manChoi == null);
    }

    [Fact]
    public void AThrownFruitRisesFallsBackAndIsGone()
    {
        // Thrown from y -3, the fruit is near 0 at 1.5 s and back near -3 at 2.9 s, and it is
        // destroyed by 3.1 s.
        var fruit = Make<Fruit>("Fruit", y: -3).gameObject;
        Engine.Run(1.5f);
        Assert.InRange(fruit.transform.position.y, -0.1f, 0.1f);
        Engine.Run(1.4f);
        Assert.InRange(fruit.transform.position.y, -3.2f, -2.5f);
        Engine.Run(0.2f);
        Assert.True(fruit == null);
    }

    [Fact]
    public void ConDaoFollowsAHeldPointer_TouchScreensLineFollowsADragAndGoesOnRelease()
    {
        var conDao = Make<ConDao>("ConDao").transform;
        var screen = Make<TouchScreen>("Screen");
        // The 20 by 20 box covers the area, so the press at (-4,-3) lands on the screen and spawns
        // a line there.
        screen.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(20, 20);
        screen.linePrefabs = Engine.Prefab("Line");
        Engine.Frame();
        Engine.Press(At(-4, -3));
        var line = GameObject.Find("Line(Clone)");
        Engine.Move(At(1, 2));
        Assert.Equal(new Vector3(1, 2), conDao.position);
        Assert.Equal(new Vector3(1, 2), line.transform.position);
        Engine.Release();
        // After the release, ConDao stays at the last held point, and the line has been destroyed.
        Engine.Move(At(3, 3));
        Assert.Equal(new Vector3(1, 2), conDao.position);
        Assert.True(line == null);
    }

    [Fact]
    public void Bowl_SixFruitsFillItsPlacesAndBringTheBlender_WhichWhirlsWhileTheBowlIsOn()
    {
        var bowl = Make<Bat>("Bat", tag: "Bat");
        bowl.gameObject.AddComponent<CircleCollider2D>();
        bowl.gameObject.AddComponent<Dragable2>();
        // The bowl gets seven inactive place children; fruits with the six tags below fill places
        // 3, 6, 5, 1, 4 and 2, so place 0 stays hidden.
        for (int i = 0; i < 7; i++) Make("Place" + i, bowl.gameObject, active: false);
        var blender = Make<MayXay>("MayXay", active: false, x: 4);
        blender.gameObject.AddComponent<CircleCollider2D>();
        blender.effect = Make("Whirl", active: false);
        bowl.mayXay = blender.gameObject;
        string[] tags = { "QuaCam", "QuaChuoi", "QuaDao", "QuaDau", "QuaDau1", "QuaDua" };
        int[] places = { 3, 6, 5, 1, 4, 2 };
        for (int i = 0; i < 6; i++)
        {
            Assert.False(blender.gameObject.activeSelf);
            var fruit = Make(tags[i], tag: tags[i], x: -4, y: 3);
            fruit.AddComponent<CircleCollider2D>();
            fruit.AddComponent<Dragable2>();
            Engine.Frame();
            Engine.Press(At(fruit));
            // Each fruit is dropped on the bowl at the origin. It must disappear and show its
            // place, and the blender must stay hidden until the sixth fruit.
            Engine.Move(At(0, 0));
            Engine.Frame();
            Engine.Release();
            Assert.False(fruit.activeSelf);
            Assert.True(bowl.transform.GetChild(places[i]).gameObject.activeSelf);
        }
        Assert.True(blender.gameObject.activeSelf);
        // Dragging the bowl onto the blender at (4,0) turns the whirl on, and dragging it off to
        // (0,-3) turns it off.
        Engine.Press(At(0, 0));
        Engine.Move(At(4, 0));
        Engine.Frame();
        Assert.True(blender.effect.activeSelf);
        Engine.Move(At(0, -3));
        Engine.Frame();
        Assert.False(blender.effect.activeSelf);
    }

    [Fact]
    public void Blender_RunsFiveSeconds_PouringFillsTheGlassThenTheJugSlidesOff_TheBowlShowsSixSeconds()
    {
        var start = Make<StartMayXay>("Start");
        start.gameObject.AddComponent<CircleCollider2D>();
        Make("Idle", start.gameObject);
        var running = Make("Running", start.gameObject, active: false);
        var juice = Make<Animator>("Juice");
        juice.enabled = false;
        start.nuoc = juice.gameObject;
        start.nuoc1 = Make("Fruits");
        start.actionNext = Make("PourStep", active: false);
        Engine.Frame();
        Tap(start.gameObject);
        // The tap shows the running child, enables the juice animator, hides the fruits and turns
        // off the start collider. The next step comes between 4.9 and 5.1 s, when the juice
        // animator stops.
        Assert.True(running.activeSelf && juice.enabled && !start.nuoc1.activeSelf);
        Assert.False(start.GetComponent<CircleCollider2D>().enabled);
        Engine.Run(4.9f);
        Assert.False(start.actionNext.activeSelf);
        Engine.Run(0.2f);
        Assert.True(start.actionNext.activeSelf && !juice.enabled);

        var glass = Make("Glass", tag: "Bat", x: -3);
        glass.AddComponent<CircleCollider2D>();
        var jug = Make<BatMove>("Jug", x: 3);
        jug.gameObject.AddComponent<CircleCollider2D>();
        jug.gameObject.AddComponent<Dragable2>();
        jug.effect = Make("Stream", jug.gameObject, active: false);
        jug.effect1 = Engine.Prefab("Splash");
        jug.nuoc = Make<Image>("GlassJuice");
        jug.nuoc.fillAmount = 0;
        jug.nap = Make("Lid", active: false);
        jug.banTayChiNut = Make("Hint", active: false);
        Engine.Frame();
        Engine.Press(At(jug.gameObject));
        Engine.Move(At(-3, 0));
        // Held over the glass at (-3,0), the jug streams: the glass is about half full after 2 s
        // and full at 4.1 s.
        Engine.Run(2);
        Assert.True(jug.effect.activeSelf);
        Assert.InRange(jug.nuoc.fillAmount, 0.45f, 0.55f);
        Engine.Run(2.1f);
        Engine.Release();
        Assert.Equal(1, jug.nuoc.fillAmount);
        Engine.Run(1);
        // One second after the release, the jug sits at (6.95,0.05) with its lid shown; the hint
        // appears about a second after that.
        Assert.Equal(new Vector3(6.95f, 0.05f), jug.transform.position);
        Assert.True(jug.nap.activeSelf && !jug.banTayChiNut.activeSelf);
        Engine.Run(1.02f);
        Assert.True(jug.banTayChiNut.activeSelf);

        var click = Make<ClickBat>("ClickBat", x: 3);
        click.gameObject.AddComponent<CircleCollider2D>();
        click.bat = Make("Bowl", active: false);
        click.actionNext = Make("Next", active: false);
        click.nuoc = Make("Drink", active: false);
        click.effect = Engine.Prefab("Effect");
        Engine.Frame();
        Tap(click.gameObject);
        // The tap shows the bowl and hides the clicked object. Six seconds later the bowl is
        // hidden again, and the next step and the drink are shown.
        Assert.True(click.bat.activeSelf && !click.gameObject.activeSelf);
        Engine.Run(6);
        Assert.False(click.bat.activeSelf);
        Assert.True(click.actionNext.activeSelf && click.nuoc.activeSelf);
    }
}
