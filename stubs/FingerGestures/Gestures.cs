// Stand-in for the FingerGestures plug-in's gesture events.
using UnityEngine;

public abstract class Gesture
{
    public Vector2 Position;
    public Vector2 StartPosition;
    public GestureRecognizer Recognizer;
}

public class TapGesture : Gesture
{
    public int Taps;
}

public class DragGesture : Gesture
{
    public Vector2 DeltaMove;
    public Vector2 TotalMove;
}

public class PinchGesture : Gesture
{
    // Change of the gap between the two fingers, in pixels (positive when they spread).
    public float Delta;
    public float Gap;
}

public class SwipeGesture : Gesture
{
    public float Velocity;
    public FingerGestures.SwipeDirection Direction;
    public Vector2 Move;
}
