using PeldeRia;
using UnityEngine;

namespace BELRODEX
{
    /// <summary>A player's part of the battle intro: its Effect child shows for mShowTime seconds.</summary>
    public class BattlePlayerEffect : MonoBehaviour
    {
        public float mShowTime = 1.3f;

        public void PlayBeginAnimation()
        {
            Effect_ActiveState(true);
            GTimer.In(mShowTime, Effect_ActiveState, false);
        }

        void Effect_ActiveState(object varBool)
        {
            UIHelper.SetActiveState(transform, "Effect", (bool)varBool);
        }
    }
}
