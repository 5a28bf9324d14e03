/*
 * A motion plugin that plays a role sound through the audio adapter singleton when the motion or
 * its timer window begins. It stops that sound, faded out over FadeOutLength, when either one ends
 * or the machine is disabled.
 */
using UnityEngine;
using ZalroRen.Character;
using PeldeRia;

namespace BELRODEX
{
    [System.Serializable]
    public class SoundPlugin : MotionPlugin {
        public RoleSoundEnum SoundEnum;
        public float FadeOutLength;
        public bool Loop;
        public float Interval;

        public override string DisplayName
        {
            get
            {
                return "[Sound] ";
            }
        }

        public override void OnBegin(Motion motion)
        {
            base.OnBegin(motion);
            AdapterForAudioToolKit.Instance.PlayRoleSound(SoundEnum);
        }

        public override void OnEnd(Motion motion)
        {
            base.OnEnd(motion);
            // This stops the same SoundEnum that OnBegin started.
            AdapterForAudioToolKit.Instance.StopRoleSound(SoundEnum, FadeOutLength);
        }

        public override void OnTimerBegin()
        {
            base.OnTimerBegin();
            AdapterForAudioToolKit.Instance.PlayRoleSound(SoundEnum);
        }

        public override void OnTimerEnd()
        {
            base.OnTimerEnd();
            AdapterForAudioToolKit.Instance.StopRoleSound(SoundEnum, FadeOutLength);
        }


        public override void OnMachineDisable(MotionMachine machine, Motion motion)
        {
            base.OnMachineDisable(machine, motion);
            // Stopping here as well keeps the sound from playing on after the machine is disabled
            // in the middle of a motion.
            AdapterForAudioToolKit.Instance.StopRoleSound(SoundEnum, FadeOutLength);
        }
	}
}
