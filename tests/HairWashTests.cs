/*
 * Drives the hair-washing steps through the shared scene harness. Each test builds a bubble spot
 * and a dragged tool whose head carries the step script. It then rubs the head on and off the spot
 * a set number of times and checks that the step finishes on exactly its last contact, not one
 * before. The soap test also follows what comes after finishing: the hair sprite swaps, the
 * character gets a "Cuoi" trigger, and the tool moves off and is destroyed.
 */
using UnityEngine;
using Xunit;

public class HairWashTests : SceneTest
{
    readonly Sprite dyed = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f));

    /// <summary>
    /// A bubble spot tagged XaPhong with a collider, so a tool head can touch it. The soap test
    /// checks the returned particle system is playing mid-rub.
    /// </summary>
    static ParticleSystem Bubbles(float x)
    {
        var spot = Make("Bubble", tag: "XaPhong", x: x);
        spot.AddComponent<CircleCollider2D>();
        return spot.AddComponent<ParticleSystem>();
    }

    /// <summary>
    /// Builds a step through Tool and wires the fields the step types share. The step is typed
    /// dynamic so this one helper can set drag2, actionNext and effect on any step type. The next
    /// object starts inactive so a test can see it switch on.
    /// </summary>
    static T Step<T>(out Dragable2 drag, out GameObject next) where T : MonoBehaviour, new()
    {
        dynamic step = Tool<T, CircleCollider2D>(out drag);
        step.drag2 = drag;
        step.actionNext = next = Make("Next", active: false);
        step.effect = Engine.Prefab("Effect");
        return step;
    }

    [Fact]
    public void Soap_ThirtiethContactSwapsTheDyedHair_LaughsAndSendsTheToolOff()
    {
        var bubbles = Bubbles(0);
        var soap = Step<XaPhong>(out var drag, out var next);
        soap.tocNhuom = Make<SpriteRenderer>("Hair").gameObject;
        soap.tocNhuomSp = dyed;
        var tool = drag.gameObject;
        Engine.Frame();

        // After 29 contacts the step is unfinished: the bubbles play and drag.check2 is still set.
        // The thirtieth contact clears it.
        Rub(tool, Vector3.zero, 29);
        Assert.True(bubbles.isPlaying && drag.check2);
        Rub(tool, Vector3.zero, 1);
        Assert.False(drag.check2);
        Assert.Same(dyed, soap.tocNhuom.GetComponent<SpriteRenderer>().sprite);
        Assert.Contains("Cuoi", nvChinh.triggers);
        Engine.Release();
        // By 1.02 seconds after release the tool has moved to (2.9, -6) and the next step is
        // active. One frame later the tool is gone.
        Engine.Run(1.02f);
        Assert.Equal(new Vector3(2.9f, -6), tool.transform.position);
        Assert.True(next.activeSelf);
        Engine.Frame();
        Assert.True(tool == null);
    }

    [Fact]
    public void Shampoo_EachStepFinishesOnExactlyItsLastContact()
    {
        Bubbles(0);
        var fox = Step<DauGoi_Fox>(out var foxDrag, out _);
        // Fox needs 150 contacts, owl 60 and zebra 180. Each step is checked one contact short,
        // then again at its count.
        Rub(foxDrag.gameObject, Vector3.zero, 149);
        Assert.True(foxDrag.check2);
        Rub(foxDrag.gameObject, Vector3.zero, 1);
        Assert.False(foxDrag.check2);
        Engine.Release();

        var owl = Step<DauGoi_Owl>(out var owlDrag, out _);
        owl.tocNhuom = Make<SpriteRenderer>("Hair").gameObject;
        owl.tocNhuomSp = dyed;
        Rub(owlDrag.gameObject, Vector3.zero, 59);
        Assert.Null(owl.tocNhuom.GetComponent<SpriteRenderer>().sprite);
        Rub(owlDrag.gameObject, Vector3.zero, 1);
        Assert.Same(dyed, owl.tocNhuom.GetComponent<SpriteRenderer>().sprite);
        Engine.Release();

        var zebra = Step<DauGoi_Zebra>(out var zebraDrag, out _);
        zebra.vetBan = Make("Dirt");
        Rub(zebraDrag.gameObject, Vector3.zero, 179);
        Assert.True(zebra.vetBan.activeSelf);
        Rub(zebraDrag.gameObject, Vector3.zero, 1);
        Assert.False(zebra.vetBan.activeSelf);
    }
}
