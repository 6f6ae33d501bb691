// Stand-in for the iTween tween asset, written from the scripts' calls and not from the asset:
// MoveTo (world position), ScaleTo (local scale) and RotateTo (Euler degrees) with "time"
// (0 jumps at once), "easetype" (linear, easeInBack, easeOutBounce) and "oncomplete". The value
// changes frame by frame from where the object stands when the tween begins and ends on the target.
// A new tween of the same kind on an object takes over from the one running there, unless its
// target, time, easetype and oncomplete equal that one's: then the running tween goes on.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeInBack, easeOutBounce }

    string kind, oncomplete;
    Vector3 from, to;
    float time, elapsed;
    EaseType ease;
    bool begun, stopped;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "position", args); }
    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }
    public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotation", args); }

    static void Launch(GameObject target, string kind, Hashtable args)
    {
        var to = (Vector3)args[kind];
        float time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1;
        var ease = args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.linear;
        var oncomplete = args["oncomplete"] as string;
        foreach (var old in target.GetComponents<iTween>())
        {
            if (old.kind != kind || old.stopped) continue;
            if (old.to == to && old.time == time && old.ease == ease && old.oncomplete == oncomplete) return;
            old.stopped = true;
            Destroy(old);
        }
        var tween = target.AddComponent<iTween>();
        tween.kind = kind; tween.to = to; tween.time = time; tween.ease = ease; tween.oncomplete = oncomplete;
        if (tween.time <= 0) tween.Finish();
    }

    void Update()
    {
        if (stopped) return;
        if (!begun) { begun = true; from = Value; }
        elapsed += Time.deltaTime;
        if (elapsed >= time - 1e-5f) { Finish(); return; }
        float t = elapsed / time;
        Value = from + (to - from) * Ease(t);
    }

    void Finish()
    {
        stopped = true;
        Value = to;
        Destroy(this);
        if (oncomplete != null) gameObject.SendMessage(oncomplete);
    }

    float Ease(float t)
    {
        switch (ease)
        {
            case EaseType.easeInBack:
                const float s = 1.70158f;
                return t * t * ((s + 1) * t - s);
            case EaseType.easeOutBounce:
                if (t < 1 / 2.75f) return 7.5625f * t * t;
                if (t < 2 / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
                if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
                t -= 2.625f / 2.75f;
                return 7.5625f * t * t + 0.984375f;
            default:
                return t;
        }
    }

    Vector3 Value
    {
        get { return kind == "position" ? transform.position : kind == "scale" ? transform.localScale : transform.rotation.eulerAngles; }
        set
        {
            if (kind == "position") transform.position = value;
            else if (kind == "scale") transform.localScale = value;
            else transform.rotation = Quaternion.Euler(value);
        }
    }
}
