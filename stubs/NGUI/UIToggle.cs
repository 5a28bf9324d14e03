// Stand-in for NGUI's UIToggle and UIEventListener: a tap is SendMessage("OnClick").
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : MonoBehaviour
{
    public static List<UIToggle> list = new List<UIToggle>();

    public int group;
    [SerializeField] bool mIsActive;

    // Switching on turns off the other enabled toggles of the same (non-zero) group.
    public bool value
    {
        get { return mIsActive; }
        set
        {
            if (value && group != 0 && list.Contains(this))
                foreach (UIToggle t in list.ToArray())
                    if (t != this && t.group == group && t.mIsActive) t.value = false;
            mIsActive = value;
        }
    }

    void OnEnable() { list.Add(this); }
    void OnDisable() { list.Remove(this); }

    void OnClick()
    {
        // A tap here only switches the toggle on, and no onChange callbacks run; NGUI's UIToggle
        // flips its value on a tap and notifies its onChange list.
        if (enabled) value = true;
    }
}

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);

    public VoidDelegate onClick;

    void OnClick() { if (onClick != null) onClick(gameObject); }

    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null) listener = go.AddComponent<UIEventListener>();
        return listener;
    }
}
