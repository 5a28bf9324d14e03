using UnityEngine;

namespace ZalroRen.Character
{
    /// <summary>
    /// A piece of behaviour a motion runs: begin, update each frame until it stops, end; or, when
    /// Timed, only a timer pair from TimerBegin seconds into the motion for TimerLength seconds.
    /// </summary>
    [System.Serializable]
    public class MotionPlugin : MonoBehaviour
    {
        public enum Status
        {
            Running,
            StopOnNextFrame
        }

        public Status CurrentStatus;
        public bool Timed;
        public float TimerBegin;
        public float TimerLength;

        private MotionMachine mMachine;

        public MotionMachine Machine
        {
            get { return mMachine; }
            set { mMachine = value; }
        }

        public virtual string DisplayName
        {
            get { return "[Plugin] "; }
        }

        public virtual void OnBegin(Motion motion) { }

        public virtual void OnUpdate(Motion motion) { }

        public virtual void OnEnd(Motion motion) { }

        public virtual void OnTimerBegin() { }

        public virtual void OnTimerEnd() { }

        public virtual void OnMachineDisable(MotionMachine machine, Motion motion) { }

        public virtual void Destroy()
        {
            mMachine = null;
        }

        public virtual void Clone(MotionPlugin obj)
        {
            Timed = obj.Timed;
            TimerBegin = obj.TimerBegin;
            TimerLength = obj.TimerLength;
        }
    }
}
