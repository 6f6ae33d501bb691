/*
 * Checks the small effect scripts together in one scene: EffectOrder's sorting order on a prefab
 * copy, DestroyPar hiding its object, Delay_Time playing its clip and handing on, and FullScreen
 * setting the camera aspect.
 */
using UnityEngine;
using Xunit;

public class EffectTests : SceneTest
{
    [Fact]
    public void Effects_TakeTheirOrderAndAClip_DestroyParHidesAfterEachShowing_DelayTimeHandsOn_FullScreenRatio()
    {
        var prefab = Engine.Prefab("Fx");
        prefab.AddComponent<SpriteRenderer>();
        var order = prefab.AddComponent<EffectOrder>();
        order.sortingOrder = 7;
        order.listHanhDong = new[] { Clip("pop") };
        var copy = (GameObject)Object.Instantiate(prefab, Vector3.zero, Quaternion.identity);
        var par = Make<DestroyPar>("Par").gameObject;
        var delay = Make<Delay_Time>("Delay");
        delay.audioClip = Clip("wait", 3);
        delay.timeDelay = 2;
        delay.actionNext = Make("Next", active: false);
        Camera.main.gameObject.AddComponent<FullScreen>();
        Engine.Frame();
        Assert.Equal(7, copy.GetComponent<Renderer>().sortingOrder);
        // The order of 7 reaches the instantiated copy, while the prefab's renderer keeps 0.
        Assert.Equal(0, prefab.GetComponent<Renderer>().sortingOrder);
        Assert.Equal(1280f / 768f, Camera.main.aspect);
        Assert.Equal("wait", audio.effectSource.clip.name);

        // The object hides between 1.4 and 1.6 s after it is shown. Delay_Time hands on between
        // 1.6 and 2.1 s, matching timeDelay 2. When reshown at 1.6 s, the object hides again
        // between 3.0 and 3.2 s.
        Engine.Run(1.4f);
        Assert.True(par.activeSelf);
        Engine.Run(0.2f);
        Assert.False(par.activeSelf);
        Assert.False(delay.actionNext.activeSelf);
        par.SetActive(true);
        Engine.Run(0.5f);
        Assert.True(delay.actionNext.activeSelf);
        Engine.Run(0.9f);
        Assert.True(par.activeSelf);
        Engine.Run(0.2f);
        Assert.False(par.activeSelf);
    }
}
