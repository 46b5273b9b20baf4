// Stand-in for iTween (outside code, not available here): a small working replacement written from the
// game's calls. Each tween is a component on its target, advanced every frame: it waits its delay, runs its
// time eased by its easetype, sends onupdate each frame and oncomplete at the end.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        linear,
        easeInQuad,
        easeOutCubic
    }

    string kind;
    Hashtable args;
    float delay, time, elapsed;
    bool begun, stopped;
    Vector3 from;
    Vector3[] path;
    Quaternion baseRotation;
    float fromVolume;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        // An odd trailing argument is dropped here. iTween's Hash logs an error and returns null
        // instead.
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void Init(GameObject target) { }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }

    public static void AudioTo(GameObject target, Hashtable args) { Launch(target, "audio", args); }

    public static void PunchRotation(GameObject target, Hashtable args) { Launch(target, "punch", args); }

    /// <summary>Turns the target a step of the given fraction toward facing the point.</summary>
    public static void LookUpdate(GameObject target, Vector3 looktarget, float time)
    {
        Vector3 d = looktarget - target.transform.position;
        if (d.magnitude > 0) target.transform.rotation = Quaternion.Slerp(target.transform.rotation, Quaternion.LookRotation(d), time);
    }

    static void Launch(GameObject target, string kind, Hashtable args)
    {
        foreach (iTween running in target.GetComponents<iTween>().Where(t => t.kind == kind))
        {
            running.stopped = true;
            Destroy(running);
        }
        Hashtable lower = new Hashtable();
        foreach (DictionaryEntry e in args) lower[((string)e.Key).ToLowerInvariant()] = e.Value;
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = lower;
        tween.delay = tween.Number("delay", 0);
        // Time defaults to 1 as in iTween, but a speed key is never read here, while iTween uses
        // speed in place of time.
        tween.time = tween.Number("time", 1);
    }

    float Number(string key, float otherwise)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
    }

    public void Update()
    {
        if (stopped) return;
        if (delay > 0)
        {
            delay -= Time.deltaTime;
            return;
        }
        if (!begun) Begin();
        elapsed += Time.deltaTime;
        float t = time > 0 ? Mathf.Clamp01(elapsed / time) : 1;
        Apply(Ease(t), t);
        if (args.ContainsKey("onupdate")) gameObject.SendMessage((string)args["onupdate"]);
        if (t < 1) return;
        stopped = true;
        Destroy(this);
        if (args.ContainsKey("oncomplete"))
        {
            GameObject to = args.ContainsKey("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
            to.SendMessage((string)args["oncomplete"]);
        }
    }

    void Begin()
    {
        begun = true;
        from = transform.position;
        baseRotation = transform.rotation;
        if (audio != null) fromVolume = audio.volume;
        if (args.ContainsKey("path"))
        {
            path = (Vector3[])args["path"];
            from = path[0];
        }
    }

    float Ease(float t)
    {
        // A missing easetype falls back to linear here, while iTween's default is easeOutExpo.
        EaseType ease = args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.linear;
        if (ease == EaseType.easeInQuad) return t * t;
        if (ease == EaseType.easeOutCubic) return 1 - (1 - t) * (1 - t) * (1 - t);
        return t;
    }

    void Apply(float e, float t)
    {
        if (kind == "audio") audio.volume = fromVolume + (Number("volume", fromVolume) - fromVolume) * e;
        else if (kind == "punch")
        {
            float swing = Mathf.Sin(t * Mathf.PI * 4) * (1 - t);
            // Only x and y are read here. iTween's PunchRotation also takes z and an amount
            // vector.
            transform.rotation = baseRotation * Quaternion.Euler(Number("x", 0) * swing, Number("y", 0) * swing, 0);
        }
        else Move(e);
    }

    void Move(float e)
    {
        Vector3 before = transform.position, to = from;
        if (path != null) to = Along(e);
        else if (args.ContainsKey("position")) to = Vector3.Lerp(from, (Vector3)args["position"], e);
        else to = new Vector3(Lerp("x", from.x, e), Lerp("y", from.y, e), Lerp("z", from.z, e));
        transform.position = to;
        object look = args["looktarget"];
        if (look is GameObject) transform.LookAt(((GameObject)look).transform);
        else if (look is Transform) transform.LookAt((Transform)look);
        else if (look is Vector3) transform.LookAt((Vector3)look);
        else if (args["orienttopath"] is bool && (bool)args["orienttopath"] && (to - before).magnitude > 0) transform.LookAt(to + (to - before));
    }

    float Lerp(string key, float start, float e)
    {
        return args.ContainsKey(key) ? Mathf.Lerp(start, Number(key, start), e) : start;
    }

    Vector3 Along(float e)
    {
        float total = 0;
        for (int i = 1; i < path.Length; i++) total += Vector3.Distance(path[i - 1], path[i]);
        float left = total * e;
        for (int i = 1; i < path.Length; i++)
        {
            float leg = Vector3.Distance(path[i - 1], path[i]);
            if (left <= leg && leg > 0) return Vector3.Lerp(path[i - 1], path[i], left / leg);
            left -= leg;
        }
        return path[path.Length - 1];
    }
}
