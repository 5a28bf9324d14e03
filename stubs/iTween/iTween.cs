// Stand-in for the iTween plug-in: tweens run by a hidden component on the target, then SendMessage their oncomplete.
using System;
using System.Collections;
using UnityEngine;

public static class iTween
{
    public enum EaseType
    {
        linear,
        easeInOutSine,
        easeInOutCirc
    }

    public static Hashtable Hash(params object[] args)
    {
        if (args.Length % 2 != 0) throw new ArgumentException("iTween.Hash needs key/value pairs");
        Hashtable h = new Hashtable(args.Length / 2);
        for (int i = 0; i < args.Length; i += 2) h[args[i]] = args[i + 1];
        return h;
    }

    // Moves to "position" (a Vector3 or Transform) over "time" (default 1 s).
    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, iTweenRunner.Kind.Move); }

    // Turns to the Euler angles "rotation" (a Vector3 or Transform) over "time", each angle the short way.
    public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, iTweenRunner.Kind.Rotate); }

    // Called every frame: eases the position toward "position", taking about "time" seconds.
    public static void MoveUpdate(GameObject target, Hashtable args)
    {
        if (target == null) return;
        float time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
        bool local = args.ContainsKey("islocal") && (bool)args["islocal"];
        Vector3 to = TargetVector(args["position"], local);
        Transform t = target.transform;
        Vector3 cur = local ? t.localPosition : t.position;
        float vx = 0, vy = 0, vz = 0;
        Vector3 next = new Vector3(Mathf.SmoothDamp(cur.x, to.x, ref vx, time), Mathf.SmoothDamp(cur.y, to.y, ref vy, time), Mathf.SmoothDamp(cur.z, to.z, ref vz, time));
        if (local) t.localPosition = next;
        else t.position = next;
    }

    // Knocks the object along amount and lets it shake back to where it was over time.
    public static void PunchPosition(GameObject target, Vector3 amount, float time)
    {
        Launch(target, Hash("amount", amount, "time", time), iTweenRunner.Kind.Punch);
    }

    public static void Stop(GameObject target)
    {
        if (target == null) return;
        foreach (iTweenRunner r in target.GetComponents<iTweenRunner>()) r.Stop();
    }

    public static float FloatUpdate(float current, float target, float speed)
    {
        return current + (target - current) * speed * Time.deltaTime;
    }

    internal static Vector3 TargetVector(object v, bool local)
    {
        if (v is Transform t) return local ? t.localPosition : t.position;
        return (Vector3)v;
    }

    static void Launch(GameObject target, Hashtable args, iTweenRunner.Kind kind)
    {
        if (target == null) return;
        foreach (iTweenRunner r in target.GetComponents<iTweenRunner>())
            if (r.kind == kind) r.Stop();
        target.AddComponent<iTweenRunner>().Init(kind, args);
    }

    internal static float Ease(EaseType ease, float t)
    {
        switch (ease)
        {
            case EaseType.easeInOutSine: return -0.5f * (Mathf.Cos(Mathf.PI * t) - 1f);
            case EaseType.easeInOutCirc:
                t *= 2f;
                if (t < 1f) return -0.5f * (Mathf.Sqrt(1f - t * t) - 1f);
                t -= 2f;
                return 0.5f * (Mathf.Sqrt(1f - t * t) + 1f);
            default: return t;
        }
    }
}
