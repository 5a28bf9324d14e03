using UnityEngine;
using ZalroRen.Animator;

namespace BELRODEX
{
    /// <summary>
    /// The fight cut-in: SetParam plays the Animator, whose end tells who waits.
    /// </summary>
    public class FightAnimatorController : MonoBehaviour
    {
        public static FightAnimatorController Instance;

        public GTAnimator Animator;

        void Awake()
        {
            Instance = this;
        }

        void OnDestroy()
        {
            if (Instance == this)
            {
                Instance = null;
            }
        }

        public void SetParam(BELRODEXCharacter attacker, BELRODEXCharacter target)
        {
            if (Animator != null)
            {
                Animator.Play();
            }
        }
    }
}
