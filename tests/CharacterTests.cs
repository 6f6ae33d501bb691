/*
 * Checks the character scripts: the speech popup's grow, speak, stay and shrink cycle, skipping
 * it, the alternating idle triggers, the eyes leaning toward the pointer, and the idle hint sound.
 * Each check builds a small scene, then advances simulated time with Engine.Run or Engine.Frame
 * and feeds pointer input before asserting.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CharacterTests : SceneTest
{
    /// <summary>
    /// The popup object is also its own popUpNv, and timeSound matches the two-second clip, so the
    /// speaking phase lasts two seconds.
    /// </summary>
    static ManagerNvNoi Speech(GameObject next)
    {
        var noi = Make<ManagerNvNoi>("Popup");
        noi.popUpNv = noi.gameObject;
        noi.actionNext = next;
        noi.timeSound = 2;
        noi.audioClip = Clip("speech", 2);
        return noi;
    }

    [Fact]
    public void Speech_GrowsInSpeaksStaysShrinksAndHandsOn()
    {
        var next = Make("Next", active: false);
        var popup = Speech(next).gameObject;
        // At 0.28 s the popup is about halfway grown (scale 0.4 to 0.6), and at 0.54 s it is full
        // size with the clip playing.
        Engine.Run(0.28f);
        Assert.InRange(popup.transform.localScale.x, 0.4f, 0.6f);
        Engine.Run(0.26f);
        Assert.Equal(new Vector3(1, 1), popup.transform.localScale);
        Assert.Equal("speech", audio.effectSource.clip.name);
        // At 2.74 s the popup is still shown but shrinking; 0.3 s more hides it and activates the
        // next object.
        Engine.Run(2.2f);
        Assert.True(popup.activeSelf);
        Assert.InRange(popup.transform.localScale.x, 0.4f, 0.9f);
        Engine.Run(0.3f);
        Assert.True(next.activeSelf);
        Assert.False(popup.activeSelf);
    }

    [Fact]
    public void SkipPopup_HandsOnAtOnceAndRemovesThePopup()
    {
        var next = Make("Next", active: false);
        var popup = Speech(next).gameObject;
        var skip = Make<SkipPopup>("Skip", popup);
        skip.popUpNvNoi = popup;
        skip.actionNext = next;
        skip.gameObject.AddComponent<CircleCollider2D>();
        Engine.Run(1);
        Tap(skip.gameObject);
        Assert.True(next.activeSelf);
        Assert.True(popup == null);
        Assert.False(audio.effectSource.isPlaying);
    }

    [Fact]
    public void Idle_DungAndDung1AlternateEveryTenToNineteenSeconds()
    {
        // The fixed seed makes the random gaps repeatable: only the first "Dung" fires within 9.9
        // s, and 4 to 7 triggers fire by 59.9 s.
        Random.InitState(3);
        var idle = Make<Animator>("Nv");
        idle.gameObject.AddComponent<ManagerNvChinh>();
        Engine.Run(9.9f);
        Assert.Equal(new[] { "Dung" }, idle.triggers);
        Engine.Run(50);
        Assert.InRange(idle.triggers.Count, 4, 7);
        // Triggers at even positions must be "Dung" and triggers at odd positions "Dung1".
        Assert.True(idle.triggers.Select((t, i) => t == (i % 2 == 0 ? "Dung" : "Dung1")).All(ok => ok));
    }

    [Fact]
    public void Eyes_LeanTowardsThePointer()
    {
        var eye = Make<MoveMat>("Eye", x: 1, y: 1).transform;
        Engine.Frame();
        Engine.Move(At(5, 1));
        // Each expected shift is 0.03 along the direction to the pointer: (5,1) lies straight
        // right of (1,1), and (1,-3) lies straight below it.
        Assert.Equal(new Vector3(1.03f, 1), eye.localPosition);
        Engine.Move(At(1, -3));
        Assert.Equal(new Vector3(1, 0.97f), eye.localPosition);
    }

    [Fact]
    public void Hint_PlaysAfterTenIdleSeconds_ATapRestartsTheWait()
    {
        Make<CheckNotTouch>("Hint").audioClip = Clip("hint", 0.5f);
        Engine.Run(9.9f);
        Assert.False(audio.effectSource.isPlaying);
        Engine.Run(0.2f);
        Assert.True(audio.effectSource.isPlaying);
        // The press and release restart the ten-second wait, so the hint is still silent 9.5 s
        // later and playing at 10.1 s.
        Engine.Press(At(0, 0));
        Engine.Release();
        Engine.Run(9.5f);
        Assert.False(audio.effectSource.isPlaying);
        Engine.Run(0.6f);
        Assert.True(audio.effectSource.isPlaying);
    }
}
