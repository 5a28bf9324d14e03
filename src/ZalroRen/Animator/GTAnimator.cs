using UnityEngine;

namespace ZalroRen.Animator
{
    /// <summary>
    /// Plays the cut-in; with no clip to show, it is over at its next Update, which tells EndDelegate.
    /// </summary>
    public class GTAnimator : MonoBehaviour
    {
        public delegate void AnimatorEndDelegate(GTAnimator animator);
        public event AnimatorEndDelegate EndDelegate;

        private bool mPlaying;

        public void Play()
        {
            mPlaying = true;
        }

        void Update()
        {
            if (mPlaying)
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
