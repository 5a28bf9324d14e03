/*
 * Maps each event key to a list of handlers; the list is created on the first registration for
 * that key. Send calls the handlers from a snapshot of the list, so a handler added during a send
 * waits for the next send. It checks membership before each call, so a handler removed mid-send is
 * skipped.
 */
using System.Collections.Generic;

namespace PeldeRia
{
    public delegate void EventDelegate(BaseEvent varEvent);

    /// <summary>
    /// Handlers by event type, for the scene, player and network events. A handler is added once; one
    /// taken off while an event is sent is not called.
    /// </summary>
    public class EventTable<T>
    {
        private Dictionary<T, List<EventDelegate>> mEvents = new Dictionary<T, List<EventDelegate>>();

        public void Register(T varType, EventDelegate varHandler)
        {
            List<EventDelegate> tempList;
            if (!mEvents.TryGetValue(varType, out tempList))
            {
                tempList = new List<EventDelegate>();
                mEvents.Add(varType, tempList);
            }
            // Uses delegate equality, so the same method on the same target is stored only once.
            if (!tempList.Contains(varHandler))
            {
                tempList.Add(varHandler);
            }
        }

        public void UnRegister(T varType, EventDelegate varHandler)
        {
            List<EventDelegate> tempList;
            if (mEvents.TryGetValue(varType, out tempList))
            {
                // Removing an unknown handler or type does nothing, and an emptied list stays in
                // the dictionary.
                tempList.Remove(varHandler);
            }
        }

        public void Send(T varType, BaseEvent varEvent)
        {
            List<EventDelegate> tempList;
            if (!mEvents.TryGetValue(varType, out tempList))
            {
                return;
            }
            // Iterating a copy keeps Add and Remove calls inside handlers from breaking the loop.
            EventDelegate[] tempHandlers = tempList.ToArray();
            for (int i = 0; i < tempHandlers.Length; i++)
            {
                if (tempList.Contains(tempHandlers[i]))
                {
                    tempHandlers[i](varEvent);
                }
            }
        }

        public void Clear()
        {
            // Drops the handlers of every type at once; GameScene calls this when its scene is
            // left.
            mEvents.Clear();
        }
    }
}
