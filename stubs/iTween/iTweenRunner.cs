// Stand-in for the iTween plug-in's per-tween component (hidden: only iTween adds it).
using System;
using System.Collections;
using UnityEngine;

internal sealed class iTweenRunner : MonoBehaviour
{
    internal enum Kind { Move, Rotate, Punch }

    internal Kind kind;
    Hashtable mArgs;
    float mTime = 1f;
    float mDelay;
    float mElapsed;
    bool mLocal;
    bool mStarted;
    bool mStopped;
    /// <summary>
    /// Without an easetype argument this stub eases in and out along a sine, unlike iTween, whose
    /// default ease is easeOutExpo.
    /// </summary>
    iTween.EaseType mEase = iTween.EaseType.easeInOutSine;
    Vector3 mFrom;
    Vector3 mTo;
    Vector3 mLastOffset;

    internal void Init(Kind k, Hashtable args)
    {
        kind = k;
        mArgs = args;
        if (args.ContainsKey("time")) mTime = Convert.ToSingle(args["time"]);
        if (args.ContainsKey("delay")) mDelay = Convert.ToSingle(args["delay"]);
        if (args.ContainsKey("islocal")) mLocal = (bool)args["islocal"];
        if (args.ContainsKey("easetype"))
        {
            object e = args["easetype"];
            mEase = e is string s ? (iTween.EaseType)Enum.Parse(typeof(iTween.EaseType), s) : (iTween.EaseType)e;
        }
        if (k == Kind.Punch) mEase = iTween.EaseType.linear;
    }

    internal void Stop()
    {
        if (mStopped) return;
        mStopped = true;
        if (kind == Kind.Punch) transform.position -= mLastOffset;
        Destroy(this);
    }

    void Update()
    {
        if (mStopped) return;
        if (!mStarted)
        {
            mDelay -= Time.deltaTime;
            if (mDelay > 0f) return;
            mStarted = true;
            Begin();
        }
        else mElapsed += Time.deltaTime;
        float t = mTime > 0f ? Mathf.Clamp01(mElapsed / mTime) : 1f;
        Apply(iTween.Ease(mEase, t), t);
        if (t < 1f) return;
        mStopped = true;
        Destroy(this);
        Complete();
    }

    void Begin()
    {
        Transform tr = transform;
        if (kind == Kind.Move)
        {
            mFrom = mLocal ? tr.localPosition : tr.position;
            mTo = iTween.TargetVector(mArgs["position"], mLocal);
        }
        else if (kind == Kind.Rotate)
        {
            mFrom = mLocal ? tr.localEulerAngles : tr.eulerAngles;
            Vector3 to = mArgs["rotation"] is Transform t ? (mLocal ? t.localEulerAngles : t.eulerAngles) : (Vector3)mArgs["rotation"];
            mTo = new Vector3(mFrom.x + Mathf.DeltaAngle(mFrom.x, to.x), mFrom.y + Mathf.DeltaAngle(mFrom.y, to.y), mFrom.z + Mathf.DeltaAngle(mFrom.z, to.z));
        }
        else mTo = (Vector3)mArgs["amount"];
        mElapsed = Time.deltaTime;
    }

    void Apply(float e, float t)
    {
        Transform tr = transform;
        Vector3 v = Vector3.LerpUnclamped(mFrom, mTo, e);
        switch (kind)
        {
            case Kind.Move:
                if (mLocal) tr.localPosition = v; else tr.position = v;
                break;
            case Kind.Rotate:
                if (mLocal) tr.localEulerAngles = v; else tr.eulerAngles = v;
                break;
            default:
                // A decaying shake: full push at the start, back to rest at the end.
                float shake = t >= 1f ? 0f : Mathf.Pow(2f, -10f * t) * Mathf.Cos(t * 2f * Mathf.PI / 0.3f);
                Vector3 offset = mTo * shake;
                tr.position += offset - mLastOffset;
                mLastOffset = offset;
                break;
        }
    }

    void Complete()
    {
        if (!mArgs.ContainsKey("oncomplete")) return;
        string method = mArgs["oncomplete"] as string;
        if (string.IsNullOrEmpty(method)) return;
        GameObject target = mArgs.ContainsKey("oncompletetarget") ? mArgs["oncompletetarget"] as GameObject : gameObject;
        object param = mArgs.ContainsKey("oncompleteparams") ? mArgs["oncompleteparams"] : null;
        if (target != null) target.SendMessage(method, param, SendMessageOptions.DontRequireReceiver);
    }
}
