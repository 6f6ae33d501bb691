using UnityEngine;
using Xunit;

// The engine stand-in is one shared world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts afresh with what the first screen leaves behind: a main camera, the shared
/// AudioManager with its two sources, and the character "NvChinh" that many steps make laugh.
/// </summary>
public abstract class SceneTest
{
    protected readonly AudioManager audio;
    protected readonly Animator nvChinh;

    protected SceneTest()
    {
        Engine.Reset();
        MakeCamera();
        audio = Make("AudioManager").AddComponent<AudioManager>();
        audio.effectSource = Make("Effect", audio.gameObject).AddComponent<AudioSource>();
        audio.musicSource = Make("Music", audio.gameObject).AddComponent<AudioSource>();
        nvChinh = Make("NvChinh").AddComponent<Animator>();
    }

    /// <summary>The main camera each level holds.</summary>
    protected static void MakeCamera()
    {
        Make<Camera>("Main Camera", tag: "MainCamera").transform.position = new Vector3(0, 0, -10);
    }

    protected static GameObject Make(string name, GameObject parent = null, string tag = "Untagged", bool active = true, float x = 0, float y = 0)
    {
        var g = new GameObject(name) { tag = tag };
        if (parent != null) g.transform.SetParent(parent.transform, false);
        g.transform.localPosition = new Vector3(x, y);
        g.SetActive(active);
        return g;
    }

    protected static T Make<T>(string name, GameObject parent = null, string tag = "Untagged", bool active = true, float x = 0, float y = 0) where T : Component, new()
    {
        return Make(name, parent, tag, active, x, y).AddComponent<T>();
    }

    protected static AudioClip Clip(string name, float seconds = 1) { return AudioClip.Create(name, (int)(seconds * 100), 1, 100, false); }

    protected static Vector3 At(float x, float y) { return Camera.main.WorldToScreenPoint(new Vector3(x, y)); }

    protected static Vector3 At(GameObject g) { return Camera.main.WorldToScreenPoint(g.transform.position); }

    protected static void Tap(GameObject g) { Engine.Press(At(g)); Engine.Release(); }

    /// <summary>
    /// A tool as the scenes build it: the player drags its Dragable2 parent, and its step script
    /// sits on a child with a trigger collider.
    /// </summary>
    protected static T Tool<T, TCollider>(out Dragable2 drag, float x = 5, float y = 0) where T : MonoBehaviour, new() where TCollider : Collider2D, new()
    {
        var tool = Make("Tool", x: x, y: y);
        tool.AddComponent<CircleCollider2D>().radius = 0.3f;
        drag = tool.AddComponent<Dragable2>();
        drag.banTayNext = Make("Hand", active: false);
        var head = Make("Head", tool, y: -1);
        head.AddComponent<TCollider>();
        return head.AddComponent<T>();
    }

    /// <summary>Drags a tool made by Tool so that its head goes onto a point and off again, count
    /// times: one contact each.</summary>
    protected static void Rub(GameObject tool, Vector3 on, int count)
    {
        Engine.Frame();
        Engine.Press(At(tool));
        for (int i = 0; i < count; i++) { Engine.Move(At(on.x, on.y + 1)); Engine.Move(At(on.x, on.y + 3)); }
    }
}
