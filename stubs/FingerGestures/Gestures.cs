// Stand-in for the FingerGestures plug-in's gesture events.
using UnityEngine;

public abstract class Gesture
{
}

public class TapGesture : Gesture
{
}

public class DragGesture : Gesture
{
    public Vector2 DeltaMove;
}

public class PinchGesture : Gesture
{
    // Change of the gap between the two fingers, in pixels (positive when they spread).
    public float Delta;
}

public class SwipeGesture : Gesture
{
    public float Velocity;
}
