using System.Collections.Generic;
using UnityEngine;

namespace ZalroRen.Character
{
    /// <summary>
    /// One motion of a character: its clip, how fast it carries the character to its target
    /// (0: it stays), and the plugins on the objects below it.
    /// </summary>
    public class Motion : MonoBehaviour
    {
        public RoleMotionType Type;
        public AnimationClip Clip;
        public float MoveSpeed;

        public delegate void BeginDelegate(Motion motion);
        public event BeginDelegate OnBeginDelegate;

        public AnimationClip GetAnimationClip()
        {
            return Clip;
        }

        public MotionPlugin[] GetPlugins()
        {
            return GetComponentsInChildren<MotionPlugin>(true);
        }

        public void NotifyBegin()
        {
            if (OnBeginDelegate != null)
            {
                OnBeginDelegate(this);
            }
        }
    }
}
