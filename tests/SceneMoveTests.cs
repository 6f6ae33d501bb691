/*
 * Covers scene scripts that move things on a timer or on a tap: the dress-up item picker, the
 * background change with its fade, the gift boxes, items sliding in, and the scale pulses. Each
 * test builds only the objects the script's fields point at and runs the shared engine clock for
 * set times. It checks positions, scales, active flags and animator triggers just before and just
 * after each of the script's timings.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SceneMoveTests : SceneTest
{
    [Fact]
    public void DressUp_ACategoryOpensItsPanel_AnItemFliesOnInOneSecondAndIsWornAlone()
    {
        var ui = Make<ManagerUI_MonKey>("UI");
        ui.bar = Make("Bar", active: false);
        ui.listUI = new[] { Make("Hats"), Make("Shirts", active: false), Make("Shoes") };
        // ChangItem(1) shows the bar and leaves only listUI[1] active. It switches on the panel
        // that started off and switches off the other two.
        ui.ChangItem(1);
        Assert.True(ui.bar.activeSelf);
        Assert.Equal(new[] { false, true, false }, ui.listUI.Select(p => p.activeSelf));

        var items = Make<ManagerClickItem>("Items");
        items.barItem = ui.bar;
        items.effect = Engine.Prefab("Effect");
        items.listMu = new[] { Make("Hat0", y: 3), Make("Hat1", y: 3, active: false) };
        items.listMu_Prefab = new[] { Engine.Prefab("FlyHat0"), Engine.Prefab("FlyHat1") };
        items.listButtonMu = new[] { Make("Button0", x: -5, y: -3), Make("Button1", x: -3, y: -3) };
        Engine.Frame();
        // Picking item 1 flies a clone of its prefab in from button (-3,-3) toward the hat at
        // (0,3), so halfway through it sits at (-1.5, 0). Picking item 0 mid-flight changes
        // nothing. At 1.02 seconds the clone is gone, no FlyHat0 clone was made, and hat 1 is the
        // only one worn.
        items.OnClickMu(1);
        Engine.Run(0.5f);
        var flying = GameObject.Find("FlyHat1(Clone)");
        Assert.Equal(new Vector3(-1.5f, 0), flying.transform.position);
        items.OnClickMu(0);
        Engine.Run(0.52f);
        Assert.True(flying == null);
        Assert.Null(GameObject.Find("FlyHat0(Clone)"));
        Assert.True(items.listMu[1].activeSelf && !items.listMu[0].activeSelf && !ui.bar.activeSelf);
        Assert.Contains("Cuoi", nvChinh.triggers);
        Assert.NotNull(GameObject.Find("Effect(Clone)"));

        // With the component disabled, a click on item 0 still leaves hat 1 worn after 1.1
        // seconds.
        items.enabled = false;
        items.OnClickMu(0);
        Engine.Run(1.1f);
        Assert.True(items.listMu[1].activeSelf && !items.listMu[0].activeSelf);
    }

    /// <summary>
    /// Each row gives the position and uniform scale the character takes for that animal. The
    /// character starts at scale 2 so that a change of scale shows.
    /// </summary>
    [Theory]
    [InlineData(MoveBackground.Animal.ConKhi, -0.63f, -3.75f, 1.5f)]
    [InlineData(MoveBackground.Animal.ConCu, 0f, -2.5f, 1.5f)]
    [InlineData(MoveBackground.Animal.ConCu1, 0f, -2.05f, 1f)]
    [InlineData(MoveBackground.Animal.ConNgua, 2.11f, -4.43f, 2f)]
    public void BackgroundChange_FadesSwapsPlacesTheCharacterForItsAnimalFadesIn(MoveBackground.Animal animal, float x, float y, float scale)
    {
        nvChinh.transform.localScale = new Vector3(2, 2);
        var move = Make<MoveBackground>("Move");
        move.animal = animal;
        var panel = Make<Animator>("Panel", active: false);
        move.panel = panel.gameObject;
        move.bg1 = Make("Bg1");
        move.bg2 = Make("Bg2", active: false);
        move.actionNext = Make("Next", active: false);
        move.anhSang = Make("Light", active: false);
        move.movebg = Make("MovingBg", active: false);
        move.nvChinh = nvChinh.gameObject;
        // At 1.02 seconds the panel is on but the old background still shows. By 2.28 seconds the
        // backgrounds are swapped, the next step and light are on, and the panel has seen FadeOut
        // then FadeIn.
        Engine.Run(1.02f);
        Assert.True(panel.gameObject.activeSelf && move.bg1.activeSelf);
        Engine.Run(1.26f);
        Assert.True(move.bg2.activeSelf && !move.bg1.activeSelf && move.actionNext.activeSelf && move.anhSang.activeSelf);
        Assert.Equal(new Vector3(x, y), nvChinh.transform.position);
        Assert.Equal(new Vector3(scale, scale), nvChinh.transform.localScale);
        Assert.Equal(new[] { "FadeOut", "FadeIn" }, panel.triggers);
        // The panel is off by 3.48 seconds. The moving background stays off then and only comes on
        // within the next 5 seconds.
        Engine.Run(1.2f);
        Assert.False(panel.gameObject.activeSelf || move.movebg.activeSelf);
        Engine.Run(5);
        Assert.True(move.movebg.activeSelf);
    }

    [Fact]
    public void Boxes_EachTapOpensOne_TheFifthStartsTheBackgroundMove()
    {
        var background = Make("MoveBackground", active: false);
        // Five boxes 2 units apart. Each animator starts disabled so a tap can be seen to enable
        // it. Child 0 is the lid and child 1 the gift.
        var boxes = Enumerable.Range(0, 5).Select(i =>
        {
            var box = Make<LoXo>("Box", x: -4 + 2 * i);
            box.moveBackGround = background;
            box.gameObject.AddComponent<Animator>().enabled = false;
            box.gameObject.AddComponent<CircleCollider2D>();
            Make("Lid", box.gameObject);
            Make("Gift", box.gameObject, active: false);
            return box;
        }).ToList();
        Engine.Frame();
        foreach (var box in boxes)
        {
            Assert.False(background.activeSelf);
            // A tap starts the box's animator. Within 1.5 seconds the gift shows and the lid rises
            // to y 6. The background move stays off until the fifth box.
            Tap(box.gameObject);
            Assert.True(box.GetComponent<Animator>().enabled);
            Engine.Run(1.5f);
            Assert.True(box.transform.GetChild(1).gameObject.activeSelf);
            Assert.Equal(6, box.transform.GetChild(0).position.y, 3);
        }
        Assert.True(background.activeSelf);
    }

    [Fact]
    public void ItemsSlideIn_HalvesToStartAndEndX_OrUpByPosY_ThenHintAndPhotoButton_MoveItemShowsWhilePressed()
    {
        // With moveType set, items starting at x 9 slide to startX or endX. After 1.8 seconds the
        // first two stand at -2 and the third at 2, and the hint follows about half a second
        // later.
        var byX = Make<ManagerMoveItem>("ByX");
        byX.moveType = true;
        byX.startX = -2;
        byX.endX = 2;
        byX.listItemMoveLeft = Enumerable.Range(0, 4).Select(i => Make("ItemX", x: 9, y: i)).ToArray();
        byX.banTayNext = Make("HintX", active: false);
        var byY = Make<ManagerMoveItem>("ByY");
        // Without moveType the item rises by posY, from (1, -8) to (1, -5), and the photo button
        // then shows.
        byY.posY = 3;
        byY.listItemMoveLeft = new[] { Make("ItemY", x: 1, y: -8) };
        byY.btnChupAnh = Make("Photo", active: false);
        // The MoveItem goes to its own (posX, posY). Pressing on it there shows objectSetActive,
        // and releasing hides it again.
        var item = Make<MoveItem>("MoveItem", x: 9);
        item.posX = 3;
        item.posY = -1;
        item.objectSetActive = Make("Shown", active: false);
        item.gameObject.AddComponent<CircleCollider2D>();
        Engine.Run(1.8f);
        Assert.Equal(new[] { -2f, -2f, 2f }, byX.listItemMoveLeft.Take(3).Select(i => i.transform.position.x));
        Assert.False(byX.banTayNext.activeSelf);
        Engine.Run(0.5f);
        Assert.True(byX.banTayNext.activeSelf);
        Assert.Equal(new Vector3(1, -5), byY.listItemMoveLeft[0].transform.position);
        Assert.True(byY.btnChupAnh.activeSelf);
        Assert.Equal(new Vector3(3, -1), item.transform.position);
        Engine.Press(At(3, -1));
        Assert.True(item.objectSetActive.activeSelf);
        Engine.Release();
        Assert.False(item.objectSetActive.activeSelf);
    }

    [Fact]
    public void ItemScalePulsesItsItemsInTurn_PopUpScaleGrowsAndSpinsIn()
    {
        var pulse = Make<ItemScale>("Pulse");
        pulse.listItemScale = new[] { Make("Item0"), Make("Item1") };
        var popup = Make("Popup");
        popup.transform.localScale = new Vector3(0, 0);
        popup.AddComponent<PopUpScale>();
        // At 0.28 seconds the popup is about half grown and turned, and the first item is
        // mid-pulse. By 0.54 seconds the popup is at full size.
        Engine.Run(0.28f);
        Assert.InRange(popup.transform.localScale.x, 0.45f, 0.6f);
        Assert.InRange(popup.transform.rotation.eulerAngles.z, 1, 359);
        Assert.InRange(pulse.listItemScale[0].transform.localScale.x, 0.85f, 0.95f);
        Engine.Run(0.26f);
        Assert.Equal(new Vector3(1, 1), popup.transform.localScale);
        // By 3.04 seconds the first item is back at scale 1 and the second is down to about 0.8,
        // so the pulses take turns.
        Engine.Run(2.5f);
        Assert.Equal(new Vector3(1, 1), pulse.listItemScale[0].transform.localScale);
        Assert.InRange(pulse.listItemScale[1].transform.localScale.x, 0.79f, 0.85f);
    }
}
