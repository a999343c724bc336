// Small working replacement for the iTween package's iTween (MoveTo along a path, Hash, Stop), run by an EngineLoop ticker.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class iTween
{
    public enum LoopType { none, loop, pingPong }

    public enum EaseType { linear }

    static readonly List<iTween> running = new List<iTween>();
    static bool ticking;

    GameObject target;
    Polyline path;
    float time = 1f, elapsed;
    bool orient, unscaled, back;
    LoopType loopType;
    string onComplete;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable h = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
        return h;
    }

    static object Arg(Hashtable args, string key)
    {
        foreach (DictionaryEntry e in args)
            if (string.Equals(e.Key as string, key, StringComparison.OrdinalIgnoreCase)) return e.Value;
        return null;
    }

    // Keys: path, time, easetype (linear), looptype, orienttopath (lookahead 0.05), movetopath (default true),
    // ignoretimescale, oncomplete (sent to the target, no receiver needed).
    public static void MoveTo(GameObject target, Hashtable args)
    {
        iTween t = new iTween();
        t.target = target;
        Vector3[] path = (Vector3[])Arg(args, "path");
        object v = Arg(args, "movetopath");
        List<Vector3> pts = new List<Vector3>();
        if (v == null || (bool)v) pts.Add(target.transform.position);
        pts.AddRange(path);
        t.path = new Polyline(pts.ToArray());
        if ((v = Arg(args, "time")) != null) t.time = Convert.ToSingle(v);
        if ((v = Arg(args, "looptype")) != null) t.loopType = (LoopType)v;
        if ((v = Arg(args, "orienttopath")) != null) t.orient = (bool)v;
        if ((v = Arg(args, "ignoretimescale")) != null) t.unscaled = (bool)v;
        t.onComplete = Arg(args, "oncomplete") as string;
        if (!ticking)
        {
            ticking = true;
            EngineLoop.AddTicker(Tick);
        }
        running.Add(t);
    }

    // Stops every running iTween.
    public static void Stop()
    {
        running.Clear();
    }

    static void Tick()
    {
        foreach (iTween t in running.ToArray())
        {
            if (t.target == null) running.Remove(t);
            else if (t.target.activeInHierarchy && running.Contains(t)) t.Step();
        }
    }

    void Step()
    {
        elapsed += unscaled ? Time.unscaledDeltaTime : Time.deltaTime;
        // Progress is linear in time, since easetype is never read, whereas iTween applies the
        // easing passed and eases with easeOutExpo by default.
        float p = time > 0 ? Math.Min(1f, elapsed / time) : 1f;
        float total = path.Length;
        float d = (back ? 1f - p : p) * total;
        Transform tr = target.transform;
        tr.position = path.At(d);
        if (orient)
        {
            Vector3 ahead = path.At(Mathf.Clamp(d + (back ? -0.05f : 0.05f) * total, 0f, total));
            if ((ahead - tr.position).sqrMagnitude > 1e-8f) tr.LookAt(ahead);
        }
        if (p < 1f) return;
        if (loopType == LoopType.none)
        {
            running.Remove(this);
            if (onComplete != null) target.SendMessage(onComplete, SendMessageOptions.DontRequireReceiver);
            return;
        }
        elapsed = 0;
        if (loopType == LoopType.pingPong) back = !back;
    }
}
