/*
 * A motion plugin that switches the character's grid controller on when the motion or its timer
 * window begins and off when either ends. Turning it on needs the machine's character to be a
 * BELRODEXCharacter with a grid controller; otherwise the plugin marks itself to stop on the next
 * frame. Turning it off skips quietly when either one is missing.
 */
using UnityEngine;
using ZalroRen.Character;

namespace BELRODEX
{
    [System.Serializable]
    public class HitGridPlugin : MotionPlugin {
        public float BeginTimeInClip = 0;
        public float KeepTime = 0;

        public override string DisplayName
        {
            get
            {
                return "[HitGrid] ";
            }
        }

        public override void OnBegin(Motion motion)
        {
            base.OnBegin(motion);
            if (Machine == null) {
                CurrentStatus = Status.StopOnNextFrame;
                return;
            }
            // The `as` cast gives null for any other character type, and the next line treats that
            // as a reason to stop.
            BELRODEXCharacter charater = Machine.Character as BELRODEXCharacter;
            if (charater == null || charater.GridController == null) { CurrentStatus = Status.StopOnNextFrame; return; }
            charater.GridController.SetEnable(true);
        }

        public override void OnEnd(Motion motion)
        {
            // The base end handler runs before the grid is disabled, which is the reverse of the
            // begin order.
            base.OnEnd(motion);
            if (Machine != null && Machine.Character != null)
            {
                BELRODEXCharacter charater = Machine.Character as BELRODEXCharacter;
                if (charater != null && charater.GridController != null)
                {
                    charater.GridController.SetEnable(false);
                }
            }
        }

        public override void OnTimerBegin()
        {
            // The timer window repeats the OnBegin checks, so a plugin driven only by the timer
            // still stops when it has no grid.
            base.OnTimerBegin();
            if (Machine == null)
            {
                CurrentStatus = Status.StopOnNextFrame;
                return;
            }
            BELRODEXCharacter charater = Machine.Character as BELRODEXCharacter;
            if (charater == null || charater.GridController == null) { CurrentStatus = Status.StopOnNextFrame; return; }
            charater.GridController.SetEnable(true);
        }   

        public override void OnTimerEnd()
        {
            base.OnTimerEnd();

            // This null check mirrors OnEnd, so ending without a character or grid does nothing.
            if (Machine != null && Machine.Character != null)
            {
                BELRODEXCharacter charater = Machine.Character as BELRODEXCharacter;
                if (charater != null && charater.GridController != null)
                {
                    charater.GridController.SetEnable(false);
                }
            }
        }

        public override void Destroy() {
            base.Destroy();
        }

        public override void Clone(MotionPlugin obj)
        {
            base.Clone(obj);
        }
	}
}
