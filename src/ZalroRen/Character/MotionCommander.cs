/*
 * Maps character commands to motion types and plays them on the MotionMachine of the same object.
 * TryGet builds the command list once from the Commands and Motions arrays and looks a type up in
 * it. Execute makes a command current, tells listeners about the change and starts its motion.
 * When the machine next reports a motion end, the running command finishes once and the crossfader
 * goes back to idle.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ZalroRen.Character
{
    /// <summary>
    /// Turns a character command into the motion it plays (Commands[i] plays Motions[i]); the
    /// command finishes when the machine's motions for it have ended.
    /// </summary>
    public class MotionCommander : MonoBehaviour
    {
        /// <summary>
        /// A command type bound to the motion type it plays; Finish passes on the motion whose end
        /// completed it.
        /// </summary>
        public class Command
        {
            public CharacterCommand Type;
            public RoleMotionType MotionType;

            public delegate void FinishDelegate(Command cmd, Motion motion);
            public event FinishDelegate OnFinishDelegate;

            public void Finish(Motion motion)
            {
                if (OnFinishDelegate != null)
                {
                    OnFinishDelegate(this, motion);
                }
            }
        }

        public delegate void ChangeCommandDelegate(Command cmd, Command last);
        public event ChangeCommandDelegate OnChangeCommandDelegate;

        /// <summary>
        /// Read only once, on the first TryGet; entries past the length of the shorter array are
        /// dropped.
        /// </summary>
        public CharacterCommand[] Commands;
        public RoleMotionType[] Motions;

        private List<Command> mCommands;
        private Command mCurrent;
        /// <summary>
        /// Set by Execute and cleared by the next motion end, so each Execute leads to at most one
        /// Finish.
        /// </summary>
        private bool mRunning;
        private MotionMachine mMachine;

        public Command TryGet(CharacterCommand type)
        {
            if (mCommands == null)
            {
                mCommands = new List<Command>();
                // Stops at the shorter array, and with either array null the list stays empty and
                // every lookup gives null. For example, 3 commands and 2 motions give 2 Commands.
                for (int i = 0; Commands != null && Motions != null && i < Commands.Length && i < Motions.Length; i++)
                {
                    Command command = new Command();
                    command.Type = Commands[i];
                    command.MotionType = Motions[i];
                    mCommands.Add(command);
                }
            }
            // A linear search, so when a command type appears twice the first pair wins.
            for (int i = 0; i < mCommands.Count; i++)
            {
                if (mCommands[i].Type == type)
                {
                    return mCommands[i];
                }
            }
            return null;
        }

        public void Execute(Command cmd)
        {
            // The machine is looked up and subscribed to once, on the first Execute that finds
            // one. Without a MotionMachine the call does nothing, and mCurrent does not change.
            if (mMachine == null)
            {
                mMachine = GetComponent<MotionMachine>();
                if (mMachine == null)
                {
                    return;
                }
                mMachine.OnMotionEnd += OnMotionEnd;
            }

            Command last = mCurrent;
            mCurrent = cmd;
            // Set before the motion starts because a motion with no clip and no speed ends inside
            // ExecuteMotion, and OnMotionEnd must then see the command running.
            mRunning = true;
            if (OnChangeCommandDelegate != null)
            {
                OnChangeCommandDelegate(cmd, last);
            }
            // A change handler may call Execute with another command. Then mCurrent differs and
            // this command's motion is skipped, so only the newer one plays.
            if (mCurrent == cmd)
            {
                // Starting a motion ends the previous one without raising OnMotionEnd, so a
                // replaced command gets no Finish. If the machine has no motion of this type,
                // nothing plays and the command stays running.
                mMachine.ExecuteMotion(cmd.MotionType);
            }
        }

        private void OnMotionEnd(Motion motion)
        {
            if (!mRunning)
            {
                return;
            }
            mRunning = false;
            MotionCrossfader crossfader = GetComponent<MotionCrossfader>();
            if (crossfader != null)
            {
                // Idle is set before Finish, so a Finish handler that executes the next command
                // has its motion shown in place of idle.
                crossfader.PlayIdle();
            }
            mCurrent.Finish(motion);
        }
    }
}
