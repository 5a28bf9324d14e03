/*
 * Runs a character's BehaviourQueue objects one at a time. Play starts a queue at once when
 * nothing is running and otherwise appends it to a first-in-first-out waiting list.
 * OnOneQueueFinish is called when the running queue ends: it raises the end event, takes the next
 * waiting queue and starts it. The shared state is m_CurrentQueue (the running queue), the waiting
 * list, NextQueue (the head of the list after a queue is taken), LastQueue and the character.
 * Resume starts the head of the list only when no queue is current.
 */
using System.Collections.Generic;

namespace BELRODEX
{
    /// <summary>
    /// 角色行为表现
    /// </summary>
    public class BehaviourPerformer
    {
        /// <summary>
        /// 角色
        /// </summary>
        private BELRODEXCharacter mCharacter;

        /// <summary>
        /// 行为队列
        /// </summary>
        private List<BehaviourQueue> WaittingPerformQueues;

        /// <summary>
        /// 上次行为队列
        /// </summary>
        private BehaviourQueue m_LastQueue;

        /// <summary>
        /// 当前行为队列
        /// </summary>
        private BehaviourQueue m_CurrentQueue;

        /// <summary>
        /// 下一个行为队列
        /// </summary>
        private BehaviourQueue m_NextQueue;

        /// <summary>
        /// Raised with the queue that has just started, from Play and OnOneQueueFinish but not from
        /// Resume.
        /// </summary>
        public delegate void BehaviourQueueStartDelegate(BehaviourQueue queue);
        public event BehaviourQueueStartDelegate ListenBehaviourQueueStart;

        /// <summary>
        /// Raised first thing in OnOneQueueFinish with the finished queue, before the next queue is
        /// chosen.
        /// </summary>
        public delegate void TaskEndDelegate(BehaviourQueue queue);
        public event TaskEndDelegate ListenBehaviourQueueEnd;

        public BehaviourPerformer(BELRODEXCharacter ch)
        {
            // Index 0 is always the next queue to run; new queues are added at the end.
            WaittingPerformQueues = new List<BehaviourQueue>();
            mCharacter = ch;
        }

        /// <summary>
        /// 上次行为队列
        /// </summary>
        public BehaviourQueue LastQueue
        {
            get { return m_LastQueue; }
            set { m_LastQueue = value; }
        }

        /// <summary>
        /// 当前行为队列
        /// </summary>
        public BehaviourQueue CurrentQueue
        {
            get { return m_CurrentQueue; }
            set { m_CurrentQueue = value; }
        }

        /// <summary>
        /// 下一个行为队列
        /// </summary>
        public BehaviourQueue NextQueue
        {
            get { return m_NextQueue; }
            set { m_NextQueue = value; }
        }

        public BELRODEXCharacter Character
        {
            get { return mCharacter; }
            set { mCharacter = value; }
        }

        /// <summary>
        /// 让表演器从新开始
        /// </summary>
        public void Resume()
        {
            // Resume only fills an empty slot; if a queue is already running it does nothing.
            if (m_CurrentQueue != null)
            {
                return;
            }

            if (WaittingPerformQueues.Count == 0)
            {
                m_CurrentQueue = null;
                return;
            }

            // Takes the head of the list; if more remain, the new head becomes NextQueue. For
            // example, [A,B,C] leaves A current, [B,C] waiting and NextQueue set to B. Unlike
            // OnOneQueueFinish, no start event is raised and LastQueue is left as is.
            BehaviourQueue queue = WaittingPerformQueues[0];
            m_CurrentQueue = queue;
            WaittingPerformQueues.Remove(queue);
            if (WaittingPerformQueues.Count > 0)
            {
                NextQueue = WaittingPerformQueues[0];
            }
            queue.Start();
        }

        /// <summary>
        /// 表演
        /// </summary>
        /// <param name="queue"></param>
        public void Play(BehaviourQueue queue)
        {
            if (queue == null)
            {
                return;
            }

            // A queue that is already in the waiting list is ignored.
            if (WaittingPerformQueues.Contains(queue))
            {
                return;
            }

            // Set before the queue is started or enqueued; CharacterCommandBehaviour reads the
            // character through queue.Performer.
            queue.Performer = this;

            // A current queue with a null or empty Behaviours list counts as idle, so the new
            // queue replaces it and starts at once; otherwise the new queue waits its turn.
            if (m_CurrentQueue == null || m_CurrentQueue.Behaviours == null || m_CurrentQueue.Behaviours.Count == 0)
            {
                m_CurrentQueue = queue;
                m_CurrentQueue.Start();
                if (ListenBehaviourQueueStart != null)
                {
                    ListenBehaviourQueueStart(m_CurrentQueue);
                }
            }
            else
            {
                WaittingPerformQueues.Add(queue);
            }
        }

        public void StopCurrent()
        {
            if (CurrentQueue != null)
            {
                // Asks the running queue to end through OnAllBehaviourEnd; this method itself
                // changes no performer state.
                CurrentQueue.OnAllBehaviourEnd();
            }
        }

        /// <summary>
        /// 清空正在表演的路径
        /// </summary>
        public void ClearPathQueue()
        {
            // Drops every waiting queue and forgets the current one; NextQueue and LastQueue keep
            // their values.
            if (WaittingPerformQueues != null)
            {
                WaittingPerformQueues.Clear();
            }
            CurrentQueue = null;
        }

        /// <summary>
        /// Callback from a finished queue: it notifies listeners and then hands over to the next
        /// waiting queue.
        /// </summary>
        public void OnOneQueueFinish(BehaviourQueue oldQueue)
        {
            if (ListenBehaviourQueueEnd != null)
            {
                ListenBehaviourQueueEnd(oldQueue);
            }

            // With nothing waiting, the performer goes idle and LastQueue stays unchanged, so a
            // later Play starts its queue immediately.
            if (WaittingPerformQueues.Count == 0)
            {
                m_CurrentQueue = null;
                return;
            }

            m_LastQueue = oldQueue;

            BehaviourQueue queue = WaittingPerformQueues[0];
            m_CurrentQueue = queue;

            WaittingPerformQueues.Remove(queue);
            if (WaittingPerformQueues.Count > 0)
            {
                NextQueue = WaittingPerformQueues[0];
            }

            m_CurrentQueue.Start();
            if (ListenBehaviourQueueStart != null)
            {
                ListenBehaviourQueueStart(m_CurrentQueue);
            }
        }

        public void AddQueue(BehaviourQueue queue)
        {
            if (queue == null)
            {
                return;
            }

            if (WaittingPerformQueues.Contains(queue))
            {
                return;
            }
        }
    }
}
