// Stand-in for the FingerGestures plug-in's recognizers: each sends its gesture to its own object.
using UnityEngine;

public abstract class GestureRecognizer : MonoBehaviour
{
    internal void Raise(string message, Gesture gesture)
    {
        gameObject.SendMessage(message, gesture, SendMessageOptions.DontRequireReceiver);
    }
}

// Sends OnTap when RequiredTaps is 1 and OnDoubleTap when it is 2.
public class TapRecognizer : GestureRecognizer
{
    public int RequiredTaps = 1;

    internal void Taps(int taps)
    {
        string message = RequiredTaps == 2 ? "OnDoubleTap" : "OnTap";
        for (int i = 0; i + RequiredTaps <= taps; i += RequiredTaps)
            Raise(message, new TapGesture());
    }
}

public class DragRecognizer : GestureRecognizer { }

public class PinchRecognizer : GestureRecognizer { }

public class SwipeRecognizer : GestureRecognizer { }
