// Stand-in for the iTween tweening library, written from the game's calls: MoveTo, RotateTo and
// ScaleTo with a hashtable (x, y, z, scale, time, delay, easetype, looptype, oncomplete,
// oncompletetarget, oncompleteparams), ScaleTo with a vector and a time, and Stop. A tween is a
// component on the object it moves, so it lives and ends with that object.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    /// <summary>
    /// This stub has only four ease types; iTween's EaseType has many more, such as easeOutExpo.
    /// </summary>
    public enum EaseType { linear, easeOutBack, easeInBack, easeOutBounce }
    /// <summary>
    /// This stub has no loop value; iTween's LoopType also has loop, which restarts each cycle from
    /// the start.
    /// </summary>
    public enum LoopType { none, pingPong }

    string kind;
    Hashtable args;
    float delay, duration, elapsed;
    bool running;
    Vector3 from, to;

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
    public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotate", args); }
    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }
    public static void ScaleTo(GameObject target, Vector3 scale, float time)
    {
        Launch(target, "scale", new Hashtable { { "scale", scale }, { "time", time } });
    }

    /// <summary>Stops every tween that is running.</summary>
    public static void Stop()
    {
        foreach (iTween tween in FindAll()) tween.Remove();
    }

    static iTween[] FindAll()
    {
        return Engine.Roots.SelectMany(AllTweens).ToArray();
    }

    static System.Collections.Generic.IEnumerable<iTween> AllTweens(GameObject go)
    {
        return go.components.OfType<iTween>().Concat(go.transform.children.SelectMany(c => AllTweens(c.gameObject)));
    }

    static void Launch(GameObject target, string kind, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
        tween.delay = args.ContainsKey("delay") ? Convert.ToSingle(args["delay"]) : 0f;
        tween.duration = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
    }

    void Update()
    {
        if (!running)
        {
            delay -= Time.deltaTime;
            if (delay > 0.0001f) return;
            Begin();
        }
        elapsed += Time.deltaTime;
        float p = duration <= 0 ? 1f : Math.Min(elapsed / duration, 1f);
        Apply(from + (to - from) * Ease(p));
        if (p < 0.9999f) return;
        if (Loop == LoopType.pingPong) { Vector3 back = from; from = to; to = back; elapsed = 0f; return; }
        Remove();
        if (args.ContainsKey("oncomplete"))
        {
            GameObject receiver = args["oncompletetarget"] as GameObject ?? gameObject;
            receiver.SendMessage((string)args["oncomplete"], args["oncompleteparams"]);
        }
    }

    LoopType Loop { get { return args.ContainsKey("looptype") ? (LoopType)args["looptype"] : LoopType.none; } }

    /// <summary>Starts from the value the object has now; a newer tween of the same kind replaces an
    /// older one on the object.</summary>
    void Begin()
    {
        running = true;
        foreach (iTween other in gameObject.components.OfType<iTween>().ToArray())
            if (other != this && other.running && other.kind == kind) other.Remove();
        from = Read();
        to = from;
        if (kind == "scale") to = (Vector3)args["scale"];
        if (kind == "rotate" && args.ContainsKey("z")) to.z = Convert.ToSingle(args["z"]);
        if (kind == "move" && args.ContainsKey("x")) to.x = Convert.ToSingle(args["x"]);
        if (kind == "move" && args.ContainsKey("y")) to.y = Convert.ToSingle(args["y"]);
    }

    Vector3 Read()
    {
        return kind == "move" ? transform.position : kind == "rotate" ? transform.eulerAngles : transform.localScale;
    }

    void Apply(Vector3 value)
    {
        if (kind == "move") transform.position = value;
        else if (kind == "rotate") transform.eulerAngles = value;
        else transform.localScale = value;
    }

    float Ease(float p)
    {
        // With no easetype this stub eases linearly, unlike iTween, whose default ease type is
        // easeOutExpo.
        EaseType ease = args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.linear;
        const float s = 1.70158f;
        switch (ease)
        {
            case EaseType.easeOutBack:
                p -= 1f;
                return p * p * ((s + 1f) * p + s) + 1f;
            case EaseType.easeInBack:
                return p * p * ((s + 1f) * p - s);
            case EaseType.easeOutBounce:
                if (p < 1f / 2.75f) return 7.5625f * p * p;
                if (p < 2f / 2.75f) { p -= 1.5f / 2.75f; return 7.5625f * p * p + 0.75f; }
                if (p < 2.5f / 2.75f) { p -= 2.25f / 2.75f; return 7.5625f * p * p + 0.9375f; }
                p -= 2.625f / 2.75f;
                return 7.5625f * p * p + 0.984375f;
            default:
                return p;
        }
    }

    void Remove()
    {
        destroyed = true;
        gameObject.components.Remove(this);
    }
}
