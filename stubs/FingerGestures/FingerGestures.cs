// Stand-in for the FingerGestures plug-in's manager; its statics are the host's touch input.
using System.Collections.Generic;
using UnityEngine;

public static class FingerGestures
{
    // Host API: two fingers spread by cm centimetres (negative: pinch in).
    public static void Pinch(float cm)
    {
        foreach (PinchRecognizer r in Active<PinchRecognizer>())
            r.Raise("OnPinch", new PinchGesture { Delta = FingerGesturesExtensions.Pixels(cm) });
    }

    // Host API: one finger moves by (dx, dy) pixels.
    public static void Drag(float dx, float dy)
    {
        Vector2 d = new Vector2(dx, dy);
        foreach (DragRecognizer r in Active<DragRecognizer>())
            r.Raise("OnDrag", new DragGesture { DeltaMove = d });
    }

    // Host API: a swipe at velocity pixels per second.
    public static void Swipe(float velocity)
    {
        foreach (SwipeRecognizer r in Active<SwipeRecognizer>())
            r.Raise("OnSwipe", new SwipeGesture { Velocity = velocity });
    }

    // Host API: two quick taps.
    public static void DoubleTap()
    {
        foreach (TapRecognizer r in Active<TapRecognizer>()) r.Taps(2);
    }

    static List<T> Active<T>() where T : GestureRecognizer
    {
        List<T> list = new List<T>();
        foreach (MonoBehaviour b in Engine.Behaviours.ToArray())
            if (b is T r && !r.m_Destroyed && r.isActiveAndEnabled) list.Add(r);
        return list;
    }
}

public static class FingerGesturesExtensions
{
    // The screen's fixed density, in dots per inch.
    internal const float Dpi = 160f;

    public static float Centimeters(this float pixels) { return pixels / Dpi * 2.54f; }

    internal static float Pixels(float cm) { return cm / 2.54f * Dpi; }
}
