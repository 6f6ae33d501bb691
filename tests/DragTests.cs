/*
 * Checks the drag scripts Dragable, Dragable1, Dragable2 and Dragable3, plus the scripts that tie
 * a collider or an Animator to a first child's visibility. Each drag check presses on the object,
 * moves the pointer, and releases. It then runs the glide back, which the assertions expect to
 * take about half a second, and checks position, collider, animator and hand objects along the
 * way.
 */
using UnityEngine;
using Xunit;

public class DragTests : SceneTest
{
    [Fact]
    public void Dragable2_FollowsThePointer_GlidesBackWhereTheDragBegan_ColliderOnAgainThroughComplete()
    {
        var tool = Make("Tool", x: 2, y: 1);
        var collider = tool.AddComponent<CircleCollider2D>();
        var drag = tool.AddComponent<Dragable2>();
        drag.banTayNext = Make("Hand", active: false);
        // One frame passes before the first press, so the scripts are running when input arrives.
        Engine.Frame();

        Engine.Press(At(tool));
        Engine.Move(At(-1, -2));
        Engine.Move(At(-2, -3));
        // The object follows the latest pointer position exactly, so after two moves it sits at
        // the second point.
        Assert.Equal(new Vector3(-2, -3), tool.transform.position);
        Assert.True(drag.banTayNext.activeSelf);
        Engine.Release();
        // The collider is off from the release until the glide back finishes.
        Assert.False(collider.enabled);
        // At 0.24 s into the glide from (-2,-3) to (2,1), x must lie between -0.6 and 0.4,
        // somewhere in the middle of the 4-unit path. By 0.52 s the object is home and its
        // collider is on again.
        Engine.Run(0.24f);
        Assert.InRange(tool.transform.position.x, -0.6f, 0.4f);
        Engine.Run(0.28f);
        Assert.Equal(new Vector3(2, 1), tool.transform.position);
        Assert.True(collider.enabled);
    }

    [Fact]
    public void Dragable_ReturnsHomeWithItsLookBack_OnceCheck2IsFalseGoesHomeAndTakesNoTouches()
    {
        var tool = Make("Tool", x: 2, y: 1);
        var collider = tool.AddComponent<CircleCollider2D>();
        var animator = tool.AddComponent<Animator>();
        var drag = tool.AddComponent<Dragable>();
        drag.banTayNext = Make("Hand", active: false);
        var look = Make("Look", tool);
        Engine.Frame();

        Engine.Press(At(tool));
        Engine.Move(At(-2, -3));
        Assert.Equal(new Vector3(-2, -3), tool.transform.position);
        // During a Dragable drag the collider stays on, while the animator is off and the first
        // child is hidden; the hand object is shown.
        Assert.True(collider.enabled && !animator.enabled && !look.activeSelf && drag.banTayNext.activeSelf);
        Engine.Release();
        Assert.False(drag.banTayNext.activeSelf);
        Engine.Run(0.52f);
        Assert.Equal(new Vector3(2, 1), tool.transform.position);
        Assert.True(look.activeSelf && collider.enabled && animator.enabled);

        Engine.Press(At(tool));
        Engine.Move(At(-2, -3));
        // With check2 cleared mid-drag, the object is home and the component is disabled after
        // 0.52 s, even before the release. After that, a new press and move leave the object in
        // place.
        drag.check2 = false;
        Engine.Run(0.52f);
        Engine.Release();
        Assert.Equal(new Vector3(2, 1), tool.transform.position);
        Assert.False(drag.enabled);
        Engine.Press(At(tool));
        Engine.Move(At(-2, -3));
        Engine.Release();
        Assert.Equal(new Vector3(2, 1), tool.transform.position);
    }

    /// <summary>
    /// The item has a first child, an inactive copy with its own collider as gameObjectMove, and a
    /// shadow object as bongItem.
    /// </summary>
    static Dragable1 Item(out GameObject copy)
    {
        var item = Make("Item", x: 2, y: 1);
        item.AddComponent<CircleCollider2D>();
        item.AddComponent<SpriteRenderer>();
        var drag = item.AddComponent<Dragable1>();
        Make("Look", item);
        copy = Make("Copy", active: false);
        copy.AddComponent<CircleCollider2D>();
        drag.gameObjectMove = copy;
        drag.bongItem = Make("Shadow");
        return drag;
    }

    [Fact]
    public void Dragable1_ItsMovingCopyFollowsAndGlidesBackOntoTheItem()
    {
        var drag = Item(out var copy);
        Engine.Frame();
        Engine.Press(At(drag.gameObject));
        Engine.Move(At(-2, -3));
        Assert.True(copy.activeSelf && !drag.bongItem.activeSelf);
        Assert.Equal(new Vector3(-2, -3), copy.transform.position);
        // Only the copy moves; the item itself stays at (2,1).
        Assert.Equal(new Vector3(2, 1), drag.transform.position);
        Engine.Release();
        Engine.Run(0.2f);
        // A second press 0.2 s into the glide back still leaves the copy shown 0.4 s later. After
        // the final release and glide, the copy is back on the item and hidden, and the shadow and
        // the item's first child are shown again.
        Engine.Press(At(drag.gameObject));
        Engine.Run(0.4f);
        Assert.True(copy.activeSelf);
        Engine.Release();
        Engine.Run(0.52f);
        Assert.Equal(new Vector3(2, 1), copy.transform.position);
        Assert.False(copy.activeSelf);
        Assert.True(drag.bongItem.activeSelf && drag.transform.GetChild(0).gameObject.activeSelf);
    }

    [Fact]
    public void Dragable1_OnceCheck2IsFalse_TheCopyGlidesHomeAndHides_ATapLeavesNoCopyShown()
    {
        var drag = Item(out var copy);
        Engine.Frame();
        Engine.Press(At(drag.gameObject));
        // Here the copy glides home and hides after check2 is cleared, with no release. Once the
        // item is disabled, a tap on it shows no copy.
        Engine.Move(At(0.5f, 0.5f));
        drag.check2 = false;
        Engine.Run(0.52f);
        Assert.False(copy.activeSelf);
        Assert.Equal(new Vector3(2, 1), copy.transform.position);
        Engine.Release();
        Engine.Run(0.6f);
        Assert.False(drag.enabled);
        Tap(drag.gameObject);
        Engine.Run(0.52f);
        Assert.False(copy.activeSelf);
    }

    [Fact]
    public void Dragable3_FollowsAndGlidesBack_ItsHandHiddenWhileDragged_MoveStartSnapsHome()
    {
        var tool = Make("Tool", x: 2, y: 1);
        tool.AddComponent<CircleCollider2D>();
        var drag = tool.AddComponent<Dragable3>();
        drag.banTayNext = Make("Hand", active: false);
        drag.currentBanTay = Make("CurrentHand");
        Make("Look", tool);
        Engine.Frame();
        Engine.Press(At(tool));
        Engine.Move(At(-2, -3));
        Assert.Equal(new Vector3(-2, -3), tool.transform.position);
        // Dragable3 hides currentBanTay and shows banTayNext while the object is dragged, and
        // swaps them back after the glide home.
        Assert.True(drag.banTayNext.activeSelf && !drag.currentBanTay.activeSelf);
        Engine.Release();
        Engine.Run(0.52f);
        Assert.Equal(new Vector3(2, 1), tool.transform.position);
        Assert.True(drag.currentBanTay.activeSelf && !drag.banTayNext.activeSelf);
        Engine.Press(At(tool));
        Engine.Move(At(-2, -3));
        Engine.Release();
        Engine.Run(0.2f);
        // A press during the glide back keeps currentBanTay hidden until the release and the glide
        // that follows it.
        Engine.Press(At(tool));
        Engine.Run(0.4f);
        Assert.False(drag.currentBanTay.activeSelf);
        Engine.Release();
        Engine.Run(0.52f);
        Assert.Equal(new Vector3(2, 1), tool.transform.position);

        tool.transform.position = new Vector3(4, 4);
        // MoveStart puts the object home at once, with no frame run.
        drag.MoveStart();
        Assert.Equal(new Vector3(2, 1), tool.transform.position);
    }

    [Fact]
    public void ColliderAndAnimatorFollowTheFirstChild()
    {
        var tool = Make("Tool");
        var collider = tool.AddComponent<CircleCollider2D>();
        // CheckCicle ties the tool's collider to its first child "Look". CheckItemMove ties the
        // Animator on the item's second child to the item's first child "Shown".
        tool.AddComponent<CheckCicle>();
        var look = Make("Look", tool);
        var item = Make<CheckItemMove>("Item");
        var shown = Make("Shown", item.gameObject);
        var animator = Make<Animator>("Anim", item.gameObject);
        Engine.Frame();
        Assert.True(collider.enabled && animator.enabled);
        look.SetActive(false);
        shown.SetActive(false);
        Engine.Frame();
        Assert.False(collider.enabled || animator.enabled);
        look.SetActive(true);
        Engine.Frame();
        // Showing "Look" again turns the collider back on; the animator is not checked again.
        Assert.True(collider.enabled);
    }
}
