// The host's part for the game's first screen: builds its objects with the real scripts as the
// scene would, taps OK as a player would and plays frames until "Home" has loaded.
using System;
using UnityEngine;

static class Program
{
    static GameObject Make(string name, Transform parent = null)
    {
        var g = new GameObject(name);
        if (parent != null) g.transform.SetParent(parent, false);
        return g;
    }

    static void Main()
    {
        var camera = Make("Main Camera");
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        camera.AddComponent<FullScreen>();

        var audio = Make("AudioManager");
        var manager = audio.AddComponent<AudioManager>();
        manager.effectSource = Make("Effect", audio.transform).AddComponent<AudioSource>();
        manager.musicSource = Make("Music", audio.transform).AddComponent<AudioSource>();
        Make("GameManager").AddComponent<GameManager>();
        Make("MainStatic").AddComponent<MainStatic>();

        var terms = Make("Terms");
        var logo = Make("Logo");
        logo.SetActive(false);
        var screen = Make("TermsPanel", terms.transform);
        var term = Make("Term", screen.transform);
        term.tag = "Term";
        term.transform.localPosition = new Vector3(0, 1);
        term.AddComponent<BoxCollider2D>().size = new Vector2(6, 1);
        var ok = Make("ButtonOk", screen.transform);
        ok.tag = "ButtonOk";
        ok.transform.localPosition = new Vector3(0, -2);
        ok.AddComponent<BoxCollider2D>().size = new Vector2(2, 1);
        var script = terms.AddComponent<Terms>();
        script.temrm = screen;
        script.Logo = logo;

        Engine.Run(0.5f);
        Console.WriteLine("Terms shown: " + screen.activeSelf + ", logo shown: " + logo.activeSelf);
        Engine.Press(Camera.main.WorldToScreenPoint(ok.transform.position));
        Engine.Release();
        Console.WriteLine("OK tapped: terms shown: " + screen.activeSelf + ", logo shown: " + logo.activeSelf);
        float seconds = 0;
        while (Application.loadedLevelName != "Home" && seconds < 10) { Engine.Frame(); seconds += Engine.frameTime; }
        Console.WriteLine("Level loaded: " + Application.loadedLevelName + " after " + seconds.ToString("F2") + " s");
        Console.WriteLine("Kept across the load: AudioManager " + (AudioManager.audioManager != null) + ", MainStatic " + (MainStatic.mainStatic != null) + ", Terms " + (script != null));
    }
}
