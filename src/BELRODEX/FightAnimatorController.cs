using UnityEngine;
using ZalroRen.Animator;

namespace BELRODEX
{
    /// <summary>
    /// The fight cut-in: SetParam shows the attacker and the target and plays the Animator, whose
    /// end tells who waits.
    /// </summary>
    public class FightAnimatorController : MonoBehaviour
    {
        public static FightAnimatorController Instance;

        public GTAnimator Animator;

        private BELRODEXCharacter mAttacker;
        private BELRODEXCharacter mTarget;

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
            mAttacker = attacker;
            mTarget = target;
            if (Animator != null)
            {
                Animator.Play();
            }
        }
    }
}
