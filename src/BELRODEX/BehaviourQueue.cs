/*
 * Plays a list of behaviours in order. Start points each behaviour back at this queue and runs the
 * first; each matching finish moves on to the next, and past the last one the performer is told
 * once, through OnOneQueueFinish.
 */
using System.Collections.Generic;

namespace BELRODEX
{
    /// <summary>
    /// Behaviours played one after another for one character; after the last, its performer is told.
    /// A finish from a behaviour that is not the current one is ignored.
    /// </summary>
    public class BehaviourQueue
    {
        public List<RoleBehaviour> Behaviours = new List<RoleBehaviour>();

        private BehaviourPerformer mPerformer;
        private int mIndex = -1;
        private bool mEnded;

        public BehaviourPerformer Performer
        {
            get { return mPerformer; }
            set { mPerformer = value; }
        }

        public BELRODEXCharacter Character
        {
            get { return mPerformer != null ? mPerformer.Character : null; }
        }

        public void Start()
        {
            // Index -1 lets the first Next land on 0, and clearing the flag lets a finished queue
            // be played again.
            mIndex = -1;
            mEnded = false;
            for (int i = 0; i < Behaviours.Count; i++)
            {
                Behaviours[i].BelongTo = this;
            }
            Next();
        }

        public void OnOneBehaviourFinish(RoleBehaviour behaviour)
        {
            // Only the running behaviour may move the queue on; late, repeated or stray finishes,
            // and any after the end, are dropped.
            if (mEnded || mIndex < 0 || mIndex >= Behaviours.Count || Behaviours[mIndex] != behaviour)
            {
                return;
            }
            Next();
        }

        public void OnAllBehaviourEnd()
        {
            if (mEnded)
            {
                return;
            }
            mEnded = true;
            if (mPerformer != null)
            {
                mPerformer.OnOneQueueFinish(this);
            }
        }

        private void Next()
        {
            mIndex++;
            // An empty list ends at once, so the performer still hears back when there is nothing
            // to play.
            if (mIndex >= Behaviours.Count)
            {
                OnAllBehaviourEnd();
                return;
            }
            Behaviours[mIndex].Excute();
        }
    }
}
