/*
 * Plays a single motion at a time for the character on the same object. ExecuteMotion finds the
 * child Motion of the type, ends the one playing, shows the new one on the crossfader and begins
 * its untimed plugins. Update drives timed plugins by elapsed time and updates the active untimed
 * ones. It ends the motion when the character reaches pTargetPos or when the clip runs out. Finish
 * ends the plugins and raises OnMotionEnd. Plugin callbacks may start another motion or disable
 * the machine, so every step that calls out checks the mPlay generation and stops once it has
 * moved on.
 */
using UnityEngine;

namespace ZalroRen.Character
{
    /// <summary>
    /// Plays one motion at a time on its character. A motion begins its plugins, updates the running
    /// ones each frame, and ends when its clip is done (at once without a clip), or, when it moves,
    /// when the character reaches its target. Timed plugins get their timer pair instead.
    /// </summary>
    public class MotionMachine : MonoBehaviour
    {
        /// <summary>
        /// Per-plugin states kept in mStates: IDLE means not begun yet (timed plugins only), ACTIVE
        /// means begun and owed an end, DONE means ended.
        /// </summary>
        private const int PLUGIN_IDLE = 0;
        private const int PLUGIN_ACTIVE = 1;
        private const int PLUGIN_DONE = 2;

        public delegate void MotionEndDelegate(Motion motion);
        public event MotionEndDelegate OnMotionEnd;

        private GTCharacter mCharacter;
        private Motion mCurrent;
        private MotionPlugin[] mPlugins;
        private int[] mStates;
        private float mBeginTime;
        /// <summary>
        /// A generation count, raised by each ExecuteMotion that finds its motion and by OnDisable
        /// while a motion plays. A saved copy that no longer matches means the motion it belonged
        /// to was replaced.
        /// </summary>
        private int mPlay;

        public GTCharacter Character
        {
            get
            {
                if (mCharacter == null)
                {
                    mCharacter = GetComponent<GTCharacter>();
                }
                return mCharacter;
            }
        }

        public Motion GetMotion(RoleMotionType type)
        {
            // Searches inactive children too, on every call; when several motions share a type,
            // the first one found wins.
            Motion[] motions = GetComponentsInChildren<Motion>(true);
            for (int i = 0; i < motions.Length; i++)
            {
                if (motions[i].Type == type)
                {
                    return motions[i];
                }
            }
            return null;
        }

        public void ExecuteMotion(RoleMotionType type)
        {
            Motion motion = GetMotion(type);
            // An unknown type changes nothing, and the current motion keeps playing.
            if (motion == null)
            {
                return;
            }

            // Ends the old motion's active plugins without raising OnMotionEnd.
            EndCurrent();
            int play = ++mPlay;
            mCurrent = motion;
            mPlugins = motion.GetPlugins();
            mStates = new int[mPlugins.Length];
            mBeginTime = Time.time;

            MotionCrossfader crossfader = GetComponent<MotionCrossfader>();
            if (crossfader != null)
            {
                crossfader.Play(motion);
            }
            motion.NotifyBegin();

            // Local copies keep this loop on this motion's arrays even if a callback replaces
            // mPlugins and mStates.
            MotionPlugin[] plugins = mPlugins;
            int[] states = mStates;
            // Untimed plugins begin now and become ACTIVE, while timed ones stay IDLE until Update
            // reaches TimerBegin. The loop stops as soon as an OnBegin starts another motion or
            // disables the machine.
            for (int i = 0; i < plugins.Length && play == mPlay; i++)
            {
                plugins[i].Machine = this;
                plugins[i].CurrentStatus = MotionPlugin.Status.Running;
                if (!plugins[i].Timed)
                {
                    states[i] = PLUGIN_ACTIVE;
                    plugins[i].OnBegin(motion);
                }
            }

            // A motion with neither a clip nor a speed ends at once, inside this call, before any
            // Update.
            if (play == mPlay && motion.GetAnimationClip() == null && motion.MoveSpeed <= 0)
            {
                Finish();
            }
        }

        void Update()
        {
            if (mCurrent == null)
            {
                return;
            }

            int play = mPlay;
            Motion motion = mCurrent;
            MotionPlugin[] plugins = mPlugins;
            int[] states = mStates;
            // Counted in scaled game time from the moment ExecuteMotion ran.
            float elapsed = Time.time - mBeginTime;
            for (int i = 0; i < plugins.Length && play == mPlay; i++)
            {
                MotionPlugin plugin = plugins[i];
                if (plugin.Timed)
                {
                    // A timed plugin makes at most one step per frame. For example, TimerBegin 0.5
                    // with TimerLength 0 begins on the first frame where elapsed reaches 0.5 and
                    // ends on the next frame.
                    if (states[i] == PLUGIN_IDLE && elapsed >= plugin.TimerBegin)
                    {
                        states[i] = PLUGIN_ACTIVE;
                        plugin.OnTimerBegin();
                    }
                    else if (states[i] == PLUGIN_ACTIVE && elapsed >= plugin.TimerBegin + plugin.TimerLength)
                    {
                        states[i] = PLUGIN_DONE;
                        plugin.OnTimerEnd();
                    }
                }
                else if (states[i] == PLUGIN_ACTIVE && plugin.CurrentStatus == MotionPlugin.Status.Running)
                {
                    plugin.OnUpdate(motion);
                }
            }
            // A callback above started another motion or disabled the machine, so the old motion
            // must neither move the character nor finish.
            if (play != mPlay)
            {
                return;
            }

            // A moving motion ends on arrival, whatever its clip length.
            if (motion.MoveSpeed > 0)
            {
                GTCharacter character = Character;
                Vector3 position = character.transform.position;
                Vector3 target = character.pTargetPos;
                float step = motion.MoveSpeed * Time.deltaTime;
                // Snaps to the target when it lies within one frame's step. For example, MoveSpeed
                // 4 at 0.02 s per frame gives a step of 0.08, so a character 0.05 from the target
                // lands on it and the motion finishes. A target equal to the position finishes on
                // the first Update.
                if (Vector3.Distance(position, target) <= step)
                {
                    character.transform.position = target;
                    Finish();
                }
                else
                {
                    Vector3 direction = target - position;
                    direction.Normalize();
                    character.transform.position = position + direction * step;
                }
                return;
            }

            // The end comes on the first frame whose elapsed time reaches the clip length; the
            // clip's own looping or speed plays no part.
            if (motion.GetAnimationClip() == null || elapsed >= motion.GetAnimationClip().length)
            {
                Finish();
            }
        }

        /// <summary>
        /// Drops the motion without OnEnd, OnTimerEnd or OnMotionEnd, and every plugin of it gets
        /// OnMachineDisable instead, whatever its state. Raising mPlay stops any loop that was
        /// running when a callback caused the disable.
        /// </summary>
        void OnDisable()
        {
            if (mCurrent == null)
            {
                return;
            }
            Motion motion = mCurrent;
            MotionPlugin[] plugins = mPlugins;
            mCurrent = null;
            mPlugins = null;
            mPlay++;
            for (int i = 0; i < plugins.Length; i++)
            {
                plugins[i].OnMachineDisable(this, motion);
            }
        }

        /// <summary>
        /// Calls Destroy on every plugin below, including inactive ones and the plugins of other
        /// motions.
        /// </summary>
        void OnDestroy()
        {
            MotionPlugin[] plugins = GetComponentsInChildren<MotionPlugin>(true);
            for (int i = 0; i < plugins.Length; i++)
            {
                plugins[i].Destroy();
            }
        }

        /// <summary>
        /// The generation is saved before EndCurrent, so if a plugin's end starts another motion,
        /// OnMotionEnd is not raised for the old one.
        /// </summary>
        private void Finish()
        {
            Motion motion = mCurrent;
            int play = mPlay;
            EndCurrent();
            if (play == mPlay && OnMotionEnd != null)
            {
                OnMotionEnd(motion);
            }
        }

        /// <summary>
        /// Clears mCurrent and mPlugins before calling plugins, so a plugin that re-enters sees no
        /// current motion. Only ACTIVE plugins get an end, and timed plugins that never began get
        /// none.
        /// </summary>
        private void EndCurrent()
        {
            Motion motion = mCurrent;
            if (motion == null)
            {
                return;
            }
            MotionPlugin[] plugins = mPlugins;
            int[] states = mStates;
            mCurrent = null;
            mPlugins = null;
            for (int i = 0; i < plugins.Length; i++)
            {
                if (states[i] != PLUGIN_ACTIVE)
                {
                    continue;
                }
                states[i] = PLUGIN_DONE;
                if (plugins[i].Timed)
                {
                    plugins[i].OnTimerEnd();
                }
                else
                {
                    plugins[i].OnEnd(motion);
                }
            }
        }
    }
}
