// Replacement for the iTween tween library, written from the scripts' calls: MoveTo, ScaleTo, FadeTo, Hash, EaseType.
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeInSine, easeOutSine, easeOutQuint, spring }

    enum Kind { Move, Scale, Fade }

    Kind kind;
    Hashtable args;
    float delay, duration, elapsed;
    bool running;
    EaseType ease;
    Vector3 from, to;
    bool local;

    /// <summary>Pairs of key and value; keys are read without regard to case.</summary>
    public static Hashtable Hash(params object[] pairs)
    {
        Hashtable h = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i + 1 < pairs.Length; i += 2) h[pairs[i]] = pairs[i + 1];
        return h;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Move); }
    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale); }
    public static void FadeTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Fade); }

    static void Launch(GameObject target, Hashtable args, Kind kind)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
        tween.delay = Number(args, "delay", 0);
        tween.duration = Number(args, "time", 1);
        object e = args["easetype"];
        // Without an easetype this stub eases out by sine, where iTween's default is easeOutExpo;
        // a name outside these five members makes Enum.Parse throw, though iTween knows many more.
        tween.ease = e is EaseType et ? et : e != null ? (EaseType)Enum.Parse(typeof(EaseType), e.ToString()) : EaseType.easeOutSine;
        tween.local = args["islocal"] is bool b && b;
    }

    static float Number(Hashtable args, string key, float fallback)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;
    }

    void Update()
    {
        if (!running)
        {
            delay -= Time.deltaTime;
            if (delay > 0) return;
            Begin();
        }
        elapsed += Time.deltaTime;
        float t = duration <= 0 ? 1 : Mathf.Clamp01(elapsed / duration);
        Apply(t >= 1 ? to : from + (to - from) * Ease(t));
        if (t < 1) return;
        running = false;
        Destroy(this);
        if (args.ContainsKey("oncomplete"))
        {
            GameObject target = args["oncompletetarget"] as GameObject ?? gameObject;
            target.SendMessage((string)args["oncomplete"], null, SendMessageOptions.DontRequireReceiver);
        }
    }

    void Begin()
    {
        running = true;
        // A newer tween of the same kind takes over from one still running on the object.
        foreach (iTween other in GetComponents<iTween>())
        {
            if (other != this && other.running && other.kind == kind) { other.running = false; Destroy(other); other.enabled = false; }
        }
        from = Current();
        to = new Vector3(Number(args, "x", from.x), Number(args, "y", from.y), Number(args, "z", from.z));
        if (kind == Kind.Fade) to = new Vector3(Number(args, "alpha", from.x), 0, 0);
    }

    Vector3 Current()
    {
        switch (kind)
        {
            case Kind.Move: return local ? transform.localPosition : transform.position;
            case Kind.Scale: return transform.localScale;
            default:
                Graphic g = GetComponent<Graphic>();
                GUITexture gt = GetComponent<GUITexture>();
                // Fades here act only on a UI Graphic or a GUITexture, whereas iTween's FadeTo
                // also fades the colours of renderer materials.
                return new Vector3(g ? g.color.a : gt ? gt.color.a : 1, 0, 0);
        }
    }

    void Apply(Vector3 v)
    {
        switch (kind)
        {
            case Kind.Move:
                if (local) transform.localPosition = v; else transform.position = v;
                break;
            case Kind.Scale:
                transform.localScale = v;
                break;
            default:
                Graphic g = GetComponent<Graphic>();
                if (g) g.color = new Color(g.color.r, g.color.g, g.color.b, v.x);
                GUITexture gt = GetComponent<GUITexture>();
                if (gt) gt.color = new Color(gt.color.r, gt.color.g, gt.color.b, v.x);
                break;
        }
    }

    float Ease(float t)
    {
        switch (ease)
        {
            case EaseType.easeInSine: return 1 - Mathf.Cos(t * Mathf.PI / 2);
            case EaseType.easeOutSine: return Mathf.Sin(t * Mathf.PI / 2);
            case EaseType.easeOutQuint: t -= 1; return t * t * t * t * t + 1;
            case EaseType.spring:
                // A damped swing that passes the end and settles on it.
                return 1 - Mathf.Cos(t * Mathf.PI * 2.5f) * (float)Math.Exp(-5 * t);
            default: return t;
        }
    }
}
