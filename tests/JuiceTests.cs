/*
 * Plays the juice level twice: once, then again after loading the level-choice scene and building
 * a new camera. This checks that the level works again on a fresh scene. PlayCups fills each of
 * four cups by holding the bowl over it, then empties each by holding its straw. It checks that
 * emptying the last cup switches from one canvas to the other through a fade.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class JuiceTests : SceneTest
{
    /// <summary>
    /// The cups of the juice level: the bowl is dragged over each cup until it is full, then each
    /// cup is drunk through its straw until empty and released.
    /// </summary>
    static void PlayCups()
    {
        var canvas = Make("Canvas");
        var canvas1 = Make("Canvas1", active: false);
        var panel = Make<Animator>("Panel", active: false);
        var bowl = Make("Bat", tag: "Bat", y: 3);
        bowl.AddComponent<CircleCollider2D>().radius = 0.3f;
        bowl.AddComponent<Dragable2>();
        var pour = Make("Pour", bowl, active: false);
        // The asserts rely on each cup's children being in a fixed order: 0 glass, 1 juice image,
        // 2 straw, 3 full marker.
        var cups = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            cups[i] = Make("Coc", canvas, x: -3 + 2 * i, y: -2);
            cups[i].AddComponent<CircleCollider2D>().radius = 0.3f;
            cups[i].AddComponent<Coc>().effect = Engine.Prefab("Effect");
            Make("Glass", cups[i]);
            Make<Image>("Juice", cups[i]).fillAmount = 0;
            var straw = Make("Straw", cups[i], y: 1);
            straw.AddComponent<CircleCollider2D>().radius = 0.3f;
            var hut = straw.AddComponent<HutNuoc>();
            hut.canvas = canvas;
            hut.canvas1 = canvas1;
            hut.panel = panel.gameObject;
            Make("Full", cups[i], active: false);
        }
        Engine.Frame();

        Engine.Press(At(bowl));
        foreach (var cup in cups)
        {
            // The bowl stays pressed while it moves from cup to cup. About 2.2 seconds over a cup
            // brings its juice fill from 0 to 1 and shows the full marker.
            Engine.Move(At(cup));
            Assert.False(cup.transform.GetChild(3).gameObject.activeSelf);
            Engine.Run(2.2f);
            Assert.True(pour.activeSelf);
            Assert.Equal(1, cup.transform.GetChild(1).GetComponent<Image>().fillAmount);
            Assert.True(cup.transform.GetChild(3).gameObject.activeSelf);
        }
        Engine.Release();
        // Once all four cups are full and the bowl is released, it is destroyed within 1.1
        // seconds.
        Engine.Run(1.1f);
        Assert.True(bowl == null);

        for (int i = 0; i < 4; i++)
        {
            // Holding a straw for 2.1 seconds empties the cup. The canvases stay as they are
            // through the first three cups. After the fourth, canvas1 is on and the panel has had
            // FadeOut then FadeIn.
            Assert.True(canvas.activeSelf && !canvas1.activeSelf);
            Engine.Press(At(cups[i].transform.GetChild(2).gameObject));
            Engine.Run(2.1f);
            Engine.Release();
            Assert.Equal(0, cups[i].transform.GetChild(1).GetComponent<Image>().fillAmount);
            Engine.Run(1.3f);
        }
        Assert.True(canvas1.activeSelf && !canvas.activeSelf);
        Assert.Equal(new[] { "FadeOut", "FadeIn" }, panel.triggers);
    }

    [Fact]
    public void Juice_CupsFillAndTheFourthSendsTheBowlAway_FourEmptiedCupsSwitchCanvases_AgainOnASecondPlay()
    {
        PlayCups();
        Application.LoadLevel("ChooseLevel");
        Engine.Frame();
        MakeCamera();
        PlayCups();
    }
}
