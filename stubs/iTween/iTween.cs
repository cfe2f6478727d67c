// Replacement for the iTween tweening library, which no registry here serves: a small working tween
// written from its callers in src/, with only the calls and keys they use. Each tween is a component
// on the object it moves, advanced by Time.deltaTime.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeInOutBack }

    bool rotate, local, loop, paused;
    Vector3 from, to;
    float time, elapsed;
    EaseType easetype;
    string oncomplete;
    GameObject oncompletetarget;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    /// <summary>Moves the axes given (local with islocal) from where the object is to x, y over time seconds.</summary>
    public static void MoveTo(GameObject target, Hashtable args)
    {
        iTween tween = Begin(target, args, false);
        tween.local = args["islocal"] is true;
        tween.from = tween.Value;
        tween.to = new Vector3(Axis(args, "x", tween.from.x), Axis(args, "y", tween.from.y), Axis(args, "z", tween.from.z));
        tween.time = Convert.ToSingle(args["time"]);
    }

    /// <summary>Turns about z by z degrees at speed degrees a second.</summary>
    public static void RotateBy(GameObject target, Hashtable args)
    {
        iTween tween = Begin(target, args, true);
        float z = Convert.ToSingle(args["z"]);
        tween.from = tween.Value;
        tween.to = tween.from + new Vector3(0, 0, z);
        tween.time = Math.Abs(z) / Convert.ToSingle(args["speed"]);
    }

    public static void Pause(GameObject target)
    {
        foreach (var tween in target.GetComponents<iTween>()) tween.paused = true;
    }

    public static void Resume(GameObject target)
    {
        foreach (var tween in target.GetComponents<iTween>()) tween.paused = false;
    }

    /// <summary>A new tween replaces a running tween of the same kind on the object; a paused one is left.</summary>
    static iTween Begin(GameObject target, Hashtable args, bool rotate)
    {
        iTween tween = target.GetComponents<iTween>().FirstOrDefault(t => t.rotate == rotate && t.enabled && !t.paused)
            ?? target.AddComponent<iTween>();
        tween.rotate = rotate;
        tween.elapsed = 0;
        tween.easetype = args["easetype"] is EaseType easetype ? easetype : EaseType.linear;
        tween.loop = "loop".Equals(args["looptype"]);
        tween.oncomplete = args["oncomplete"] as string;
        tween.oncompletetarget = args["oncompletetarget"] as GameObject ?? target;
        return tween;
    }

    static float Axis(Hashtable args, string key, float current) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : current;

    Vector3 Value
    {
        get => rotate ? transform.eulerAngles : local ? transform.localPosition : transform.position;
        set
        {
            if (rotate) transform.eulerAngles = value;
            else if (local) transform.localPosition = value;
            else transform.position = value;
        }
    }

    void Update()
    {
        if (paused) return;
        elapsed += Time.deltaTime;
        float done = time > 0 ? Math.Min(elapsed / time, 1) : 1;
        Value = from + (to - from) * (easetype == EaseType.easeInOutBack ? InOutBack(done) : done);
        if (elapsed < time) return;
        if (loop)
        {
            elapsed = 0;
            Value = from;
            return;
        }
        enabled = false;
        Destroy(this);
        if (oncomplete != null) oncompletetarget.SendMessage(oncomplete);
    }

    /// <summary>Eases in and out, overshooting a little backwards at the start and past the end.</summary>
    static float InOutBack(float done)
    {
        const float s = 1.70158f * 1.525f;
        done *= 2;
        if (done < 1) return done * done * ((s + 1) * done - s) / 2;
        done -= 2;
        return (done * done * ((s + 1) * done + s) + 2) / 2;
    }
}
