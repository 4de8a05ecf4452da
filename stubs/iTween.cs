// Stand-in for iTween, the outside tweening library: a small working replacement written from this
// project's calls. MoveTo, ScaleTo and RotateTo tween world position, local scale and Euler
// rotation with time, delay, easing ("linear", "easeoutbounce"), ignoretimescale and oncomplete.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    string property, easeType, onComplete;
    float time = 1f, delay, elapsed;
    bool ignoreTimeScale, running;
    Vector3 from, to;

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, "position"); }
    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, "scale"); }
    public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, "rotation"); }

    static void Launch(GameObject target, Hashtable args, string property)
    {
        // Keys are read without regard to case, so "onComplete" and "oncomplete" are the same.
        var lower = new Hashtable();
        foreach (DictionaryEntry e in args)
            lower[((string)e.Key).ToLowerInvariant()] = e.Value;
        iTween tween = target.AddComponent<iTween>();
        tween.property = property;
        // Only the full Vector3 under the property's own key is read here; iTween's separate "x",
        // "y", "z", "path" and "islocal" options are ignored, so position always tweens in world
        // space.
        tween.to = (Vector3)lower[property];
        tween.time = lower.ContainsKey("time") ? Convert.ToSingle(lower["time"]) : 1f;
        tween.delay = lower.ContainsKey("delay") ? Convert.ToSingle(lower["delay"]) : 0f;
        // A missing easetype gives linear here, where iTween defaults to easeOutExpo, and every
        // ease but easeoutbounce runs linear.
        tween.easeType = ((string)lower["easetype"] ?? "linear").ToLowerInvariant();
        tween.onComplete = (string)lower["oncomplete"];
        tween.ignoreTimeScale = lower["ignoretimescale"] is bool && (bool)lower["ignoretimescale"];
    }

    void Update()
    {
        elapsed += ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
        if (elapsed < delay)
            return;
        if (!running)
            Begin();
        float t = time <= 0 ? 1f : Math.Min(1f, (elapsed - delay) / time);
        if (t > 1f - 1e-4f)
            t = 1f;
        Apply(t);
        if (t < 1f)
            return;
        Destroy(this);
        if (onComplete != null)
            Host.SendMessage(gameObject, onComplete);
    }

    /// <summary>Takes the start values now, and stops a running tween of the same kind.</summary>
    void Begin()
    {
        running = true;
        foreach (iTween other in gameObject.components.OfType<iTween>())
            if (other != this && other.running && other.property == property)
                Destroy(other);
        from = property == "position" ? transform.position
            : property == "scale" ? transform.localScale : transform.eulerAngles;
        if (property == "rotation")
            for (int i = 0; i < 3; i++)
                to = With(to, i, Get(from, i) + ((Get(to, i) - Get(from, i)) % 360f + 540f) % 360f - 180f);
    }

    void Apply(float t)
    {
        Vector3 value = t >= 1f ? to : new Vector3(Ease(from.x, to.x, t), Ease(from.y, to.y, t), Ease(from.z, to.z, t));
        if (property == "position")
            transform.position = value;
        else if (property == "scale")
            transform.localScale = value;
        else
            transform.eulerAngles = value;
    }

    float Ease(float start, float end, float t)
    {
        if (easeType != "easeoutbounce")
            return start + (end - start) * t;
        float span = end - start;
        if (t < 1 / 2.75f)
            return span * (7.5625f * t * t) + start;
        if (t < 2 / 2.75f)
        {
            t -= 1.5f / 2.75f;
            return span * (7.5625f * t * t + .75f) + start;
        }
        if (t < 2.5f / 2.75f)
        {
            t -= 2.25f / 2.75f;
            return span * (7.5625f * t * t + .9375f) + start;
        }
        t -= 2.625f / 2.75f;
        return span * (7.5625f * t * t + .984375f) + start;
    }

    static float Get(Vector3 v, int i) { return i == 0 ? v.x : i == 1 ? v.y : v.z; }

    static Vector3 With(Vector3 v, int i, float value)
    {
        if (i == 0) v.x = value; else if (i == 1) v.y = value; else v.z = value;
        return v;
    }
}
