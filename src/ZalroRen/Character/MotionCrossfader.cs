using UnityEngine;

namespace ZalroRen.Character
{
    /// <summary>
    /// The character's animation: the motion whose clip shows now.
    /// </summary>
    public class MotionCrossfader : MonoBehaviour
    {
        public Motion Idle;

        private Motion mCurrent;

        public Motion CurrentMotion
        {
            get { return mCurrent; }
        }

        /// <summary>
        /// Shows the motion's clip; the same motion again only starts over when restart is set.
        /// </summary>
        public void Play(Motion motion, bool restart = false)
        {
            if (motion == null || (motion == mCurrent && !restart))
            {
                return;
            }
            mCurrent = motion;
        }

        public void PlayIdle()
        {
            Play(Idle);
        }
    }
}
