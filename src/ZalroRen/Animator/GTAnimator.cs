using UnityEngine;

namespace ZalroRen.Animator
{
    /// <summary>
    /// Plays its clip once and tells EndDelegate when it is over.
    /// </summary>
    public class GTAnimator : MonoBehaviour
    {
        public AnimationClip Clip;

        public delegate void AnimatorEndDelegate(GTAnimator animator);
        public event AnimatorEndDelegate EndDelegate;

        private bool mPlaying;
        private float mEndTime;

        public void Play()
        {
            mPlaying = true;
            mEndTime = Time.time + (Clip != null ? Clip.length : 0f);
        }

        void Update()
        {
            if (mPlaying && Time.time >= mEndTime)
            {
                mPlaying = false;
                if (EndDelegate != null)
                {
                    EndDelegate(this);
                }
            }
        }
    }
}
