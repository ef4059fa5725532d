// Stand-in for iTween (Bob Berkebile's tweening script): the static calls src makes — Hash, MoveFrom, FadeFrom,
// EaseType. Each call adds an iTween component to the target that runs over the engine stand-in's simulated time
// ("time", default 1 s; "delay"; "ignoretimescale") and sets its end value at the end, then removes itself.
// Callbacks go by name through SendMessage as iTween does: "onstart", "onupdate", "oncomplete", each with its
// "...target" (default the tweened object) and "...params". Nothing is drawn here, so a fade has no renderer
// colour to change: it only runs its time and callbacks.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { easeOutQuart, easeOutExpo, linear }

    Hashtable args;
    Action<float> apply;
    float elapsed;
    bool started;

    public static Hashtable Hash(params object[] args)
    {
        var h = new Hashtable(args.Length / 2);
        for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
        return h;
    }

    /// <summary>Puts the object at the given position at once ("x"/"y"/"z" or "position", "islocal"), then
    /// moves it back to where it was.</summary>
    public static void MoveFrom(GameObject target, Hashtable args)
    {
        Transform t = target.transform;
        bool local = args["islocal"] is bool b && b;
        Vector3 end = local ? t.localPosition : t.position;
        Vector3 from = args["position"] is Transform pt ? (local ? pt.localPosition : pt.position)
                     : args["position"] is Vector3 pv ? pv : end;
        if (args.ContainsKey("x")) from.x = Convert.ToSingle(args["x"]);
        if (args.ContainsKey("y")) from.y = Convert.ToSingle(args["y"]);
        if (args.ContainsKey("z")) from.z = Convert.ToSingle(args["z"]);
        Action<Vector3> set = v => { if (local) t.localPosition = v; else t.position = v; };
        set(from);
        Launch(target, args, k => set(Vector3.Lerp(from, end, k)));
    }

    /// <summary>Fades the object's colour from "alpha"/"a" back to its own (no colour to change here).</summary>
    public static void FadeFrom(GameObject target, Hashtable args) => Launch(target, args, k => { });

    static void Launch(GameObject target, Hashtable args, Action<float> apply)
    {
        var tw = target.AddComponent<iTween>();
        tw.args = args;
        tw.apply = apply;
    }

    float Arg(string key, float dflt) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : dflt;

    void Callback(string name)
    {
        if (!(args[name] is string method)) return;
        var to = args[name + "target"] as GameObject ?? gameObject;
        to.SendMessage(method, args[name + "params"], SendMessageOptions.DontRequireReceiver);
    }

    void Update()
    {
        elapsed += args["ignoretimescale"] is bool u && u ? Time.unscaledDeltaTime : Time.deltaTime;
        float delay = Arg("delay", 0f), time = Arg("time", 1f);
        if (elapsed < delay) return;
        if (!started) { started = true; Callback("onstart"); }
        float k = time <= 0f ? 1f : Mathf.Clamp01((elapsed - delay) / time);
        apply(k >= 1f ? 1f : Ease(args["easetype"] is EaseType e ? e : EaseType.easeOutExpo, k));
        Callback("onupdate");
        if (k < 1f) return;
        Callback("oncomplete");
        Destroy(this);
    }

    static float Ease(EaseType e, float k) => e switch
    {
        EaseType.easeOutQuart => 1f - (1f - k) * (1f - k) * (1f - k) * (1f - k),
        EaseType.easeOutExpo => 1f - (float)Math.Pow(2, -10 * k),
        _ => k,
    };
}
