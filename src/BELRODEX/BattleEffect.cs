/*
 * Plays the battle start sequence. A "Texture" child shows at once and hides at 1.3 s, then
 * "Effect/FX_vs" shows at 1.5 s and hides at 2.8 s. Each listed player effect starts its own start
 * animation at the same moment.
 */
using System.Collections.Generic;
using PeldeRia;
using UnityEngine;

namespace BELRODEX
{
    public class BattleEffect : MonoBehaviour
    {
        public List<BattlePlayerEffect> mPlayerEffect;
        void Start()
        {
        }

        // 播放战斗开始的动画
        public void PlayBeginAnimation()
        {
            Texture_ActiveState(true);
            GTimer.In(1.3f, Texture_ActiveState, false);
            GTimer.In(1.5f, FX_vs_ActiveState, true);
            GTimer.In(2.8f, FX_vs_ActiveState, false);

            if (mPlayerEffect != null)
            {
                for (int i = 0; i < mPlayerEffect.Count; i++)
                {
                    mPlayerEffect[i].PlayBeginAnimation();
                }
            }
        }

        /// <summary>
        /// Takes object because GTimer.In hands the scheduled argument back untyped; it must be a
        /// bool or the cast throws.
        /// </summary>
        void FX_vs_ActiveState(object varBool)
        {
            PeldeRia.UIHelper.SetActiveState(transform, "Effect/FX_vs", (bool)varBool);
        }

        void Texture_ActiveState(object varBool)
        {
            PeldeRia.UIHelper.SetActiveState(transform, "Texture", (bool)varBool);
        }

    }
}
