// Stand-in for iTween (the tweening library): a component added to the tweened object that moves
// its position, scale, rotation, material alpha or a plain value over engine time in Update, then
// calls back "onupdate"/"oncomplete" by SendMessage to the objects named in the hash. Only the
// calls and hash keys the game uses are here.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        easeInCubic,
        easeOutQuad,
        easeInOutCubic,
        easeInExpo,
        easeOutExpo,
        easeInCirc,
        linear,
        spring,
    }

    enum Kind { Move, Scale, Rotate, RotateAdd, Value, Shake, Fade }

    Kind kind;
    Hashtable args;
    string tweenName;
    float time, delay, elapsed;
    EaseType easeType;
    bool isLocal, ignoreTimeScale, started, stopped;
    Vector3 from3, to3;
    float fromF, toF;
    Renderer[] fadeRenderers;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable(args.Length / 2);
        // An odd count leaves the last argument unpaired, and this stub silently drops it, where
        // iTween logs an error and returns null.
        for (int i = 0; i + 1 < args.Length; i += 2)
            table[args[i]] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Vector3 position, float time) =>
        MoveTo(target, Hash("position", position, "time", time));

    public static void MoveTo(GameObject target, Hashtable args) => Launch(target, Kind.Move, args);

    // Puts the object at "position" now and moves it back to where it was.
    public static void MoveFrom(GameObject target, Hashtable args)
    {
        bool local = args.ContainsKey("islocal") && (bool)args["islocal"];
        Vector3 back = local ? target.transform.localPosition : target.transform.position;
        Vector3 start = (Vector3)args["position"];
        if (local) target.transform.localPosition = start; else target.transform.position = start;
        Hashtable moved = (Hashtable)args.Clone();
        moved["position"] = back;
        Launch(target, Kind.Move, moved);
    }

    public static void ScaleTo(GameObject target, Vector3 scale, float time) =>
        ScaleTo(target, Hash("scale", scale, "time", time));

    public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, Kind.Scale, args);

    public static void RotateTo(GameObject target, Vector3 rotation, float time) =>
        Launch(target, Kind.Rotate, Hash("rotation", rotation, "time", time));

    public static void RotateAdd(GameObject target, Vector3 amount, float time) =>
        Launch(target, Kind.RotateAdd, Hash("amount", amount, "time", time));

    public static void ValueTo(GameObject target, Hashtable args) => Launch(target, Kind.Value, args);

    public static void ShakePosition(GameObject target, Vector3 amount, float time) =>
        Launch(target, Kind.Shake, Hash("amount", amount, "time", time));

    // Fades the alpha of the materials of the object's renderers and its children's.
    public static void FadeTo(GameObject target, float alpha, float time) =>
        Launch(target, Kind.Fade, Hash("alpha", alpha, "time", time));

    public static void Stop(GameObject target) => StopMatching(target, null);

    public static void StopByName(GameObject target, string name) => StopMatching(target, name);

    static void StopMatching(GameObject target, string name)
    {
        if (target == null) return;
        foreach (iTween tween in target.GetComponents<iTween>())
        {
            if (name != null && tween.tweenName != name) continue;
            tween.stopped = true;
            Destroy(tween);
        }
    }

    static void Launch(GameObject target, Kind kind, Hashtable args)
    {
        if (target == null) return;
        // A new tween replaces a running one that drives the same property.
        if (kind != Kind.Value)
        {
            foreach (iTween old in target.GetComponents<iTween>())
            {
                if (!old.stopped && SameProperty(old.kind, kind))
                {
                    old.stopped = true;
                    Destroy(old);
                }
            }
        }
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
        tween.tweenName = args["name"] as string;
        tween.time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
        tween.delay = args.ContainsKey("delay") ? Convert.ToSingle(args["delay"]) : 0f;
        tween.easeType = args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.easeOutExpo;
        tween.isLocal = args.ContainsKey("islocal") && (bool)args["islocal"];
        tween.ignoreTimeScale = args.ContainsKey("ignoretimescale") && (bool)args["ignoretimescale"];
    }

    static bool SameProperty(Kind a, Kind b)
    {
        bool aPos = a == Kind.Move || a == Kind.Shake, bPos = b == Kind.Move || b == Kind.Shake;
        bool aRot = a == Kind.Rotate || a == Kind.RotateAdd, bRot = b == Kind.Rotate || b == Kind.RotateAdd;
        return a == b || (aPos && bPos) || (aRot && bRot);
    }

    /// <summary>True from the tween's start (after its delay) until it ends or is stopped.</summary>
    public bool isRunning { get { return started && !stopped; } }

    void Update()
    {
        if (stopped) return;
        float dt = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
        if (!started)
        {
            delay -= dt;
            if (delay > 0f) return;
            started = true;
            Begin();
            dt = -delay;
        }
        elapsed += dt;
        Step(time > 0f ? Mathf.Clamp01(elapsed / time) : 1f);
    }

    /// <summary>Finishes the tween now: the object takes its end values and "oncomplete" is called.</summary>
    public void iTweenComplete()
    {
        if (stopped) return;
        if (!started)
        {
            started = true;
            Begin();
        }
        Step(1f);
    }

    void Step(float percent)
    {
        Apply(percent);
        // Here "onupdate" is sent only for ValueTo tweens, where iTween also sends it on each
        // update of the other tween kinds.
        if (kind == Kind.Value)
            Callback("onupdate", "onupdatetarget", CurrentValue(Ease(easeType, percent)));
        if (percent >= 1f)
        {
            stopped = true;
            Destroy(this);
            Callback("oncomplete", "oncompletetarget", args["oncompleteparams"]);
        }
    }

    // Reads the start values when the delay is over, so a tween launched behind another starts
    // from where the first one left the object.
    void Begin()
    {
        Transform t = transform;
        switch (kind)
        {
            case Kind.Move:
                from3 = isLocal ? t.localPosition : t.position;
                to3 = (Vector3)args["position"];
                break;
            case Kind.Scale:
                from3 = t.localScale;
                to3 = (Vector3)args["scale"];
                break;
            case Kind.Rotate:
                from3 = t.eulerAngles;
                to3 = (Vector3)args["rotation"];
                break;
            case Kind.RotateAdd:
                from3 = t.localEulerAngles;
                to3 = from3 + (Vector3)args["amount"];
                break;
            case Kind.Shake:
                from3 = t.localPosition;
                to3 = (Vector3)args["amount"];
                break;
            case Kind.Fade:
                fadeRenderers = GetComponentsInChildren<Renderer>(true);
                fromF = fadeRenderers.Length > 0 && fadeRenderers[0].material != null ? fadeRenderers[0].material.color.a : 1f;
                toF = Convert.ToSingle(args["alpha"]);
                break;
        }
    }

    void Apply(float percent)
    {
        float e = Ease(easeType, percent);
        Transform t = transform;
        switch (kind)
        {
            case Kind.Move:
                if (isLocal) t.localPosition = Blend(from3, to3, e); else t.position = Blend(from3, to3, e);
                break;
            case Kind.Scale:
                t.localScale = Blend(from3, to3, e);
                break;
            case Kind.Rotate:
                t.eulerAngles = new Vector3(Mathf.LerpAngle(from3.x, to3.x, e), Mathf.LerpAngle(from3.y, to3.y, e),
                                            Mathf.LerpAngle(from3.z, to3.z, e));
                break;
            case Kind.RotateAdd:
                t.localEulerAngles = Blend(from3, to3, e);
                break;
            case Kind.Shake:
                // The shake dies down over the time and leaves the object where it started.
                float left = 1f - percent;
                t.localPosition = percent >= 1f ? from3 : from3 + new Vector3(
                    UnityEngine.Random.Range(-to3.x, to3.x) * left, UnityEngine.Random.Range(-to3.y, to3.y) * left,
                    UnityEngine.Random.Range(-to3.z, to3.z) * left);
                break;
            case Kind.Fade:
                foreach (Renderer r in fadeRenderers)
                {
                    if (r == null || r.material == null) continue;
                    Color c = r.material.color;
                    c.a = fromF + (toF - fromF) * e;
                    r.material.color = c;
                }
                break;
        }
    }

    // ValueTo hands numbers to the callback as float, vectors as Vector3.
    object CurrentValue(float e)
    {
        object from = args["from"], to = args["to"];
        if (from is Vector3 fv && to is Vector3 tv) return Blend(fv, tv, e);
        float f = Convert.ToSingle(from), g = Convert.ToSingle(to);
        return f + (g - f) * e;
    }

    void Callback(string methodKey, string targetKey, object value)
    {
        string method = args[methodKey] as string;
        if (string.IsNullOrEmpty(method)) return;
        GameObject receiver = args[targetKey] as GameObject ?? gameObject;
        if (receiver != null)
            receiver.SendMessage(method, value, SendMessageOptions.DontRequireReceiver);
    }

    static Vector3 Blend(Vector3 a, Vector3 b, float e) => a + (b - a) * e;

    static float Ease(EaseType type, float t)
    {
        switch (type)
        {
            case EaseType.easeInCubic: return t * t * t;
            case EaseType.easeOutQuad: return 1f - (1f - t) * (1f - t);
            case EaseType.easeInOutCubic:
                return t < 0.5f ? 4f * t * t * t : 1f - Mathf.Pow(-2f * t + 2f, 3f) / 2f;
            case EaseType.easeInExpo: return t <= 0f ? 0f : Mathf.Pow(2f, 10f * (t - 1f));
            // At t = 1 this stub returns exactly 1, where iTween's easeOutExpo stops at 1 - 2^-10,
            // about 0.999.
            case EaseType.easeOutExpo: return t >= 1f ? 1f : 1f - Mathf.Pow(2f, -10f * t);
            case EaseType.easeInCirc: return 1f - Mathf.Sqrt(1f - t * t);
            // This is not iTween's spring formula, though it still runs from 0 at t = 0 to 1 at t
            // = 1. At t = 0.5 it gives 1 - 0.5 * cos(1.25π), which is about 1.35.
            case EaseType.spring:
                // Overshoots the target and settles on it, damped by the time left.
                return 1f - (1f - t) * Mathf.Cos(t * Mathf.PI * 2.5f);
            default: return t;
        }
    }
}
