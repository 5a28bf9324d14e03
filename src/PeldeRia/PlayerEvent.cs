/*
 * Player event types and the event object, plus a helper that records each registration a listener
 * makes on one player. PlayerEventQueue.AddEvent registers a pair and remembers it. RemoveAllEvent
 * unregisters every remembered pair and then forgets them all.
 */
using System.Collections.Generic;

namespace PeldeRia
{
    public enum PlayerEventType
    {
        PE_NotifyUserLogout,
        PE_SelfPlayerOperate,
        PE_SelfAirplaneMoveBegin,
        PE_DiceEnd,
        PE_ChoicePlane,
        PE_SwitchButtonClick
    }

    public class PlayerEvent : BaseEvent
    {
        public PlayerEventType mEventType;

        public PlayerEvent(PlayerEventType varType)
        {
            mEventType = varType;
        }
    }

    /// <summary>
    /// The handlers one listener added to a player, so it can take them all off again.
    /// </summary>
    public class PlayerEventQueue
    {
        private Player mPlayer;
        private List<KeyValuePair<PlayerEventType, EventDelegate>> mEvents = new List<KeyValuePair<PlayerEventType, EventDelegate>>();

        public PlayerEventQueue(Player varPlayer)
        {
            mPlayer = varPlayer;
        }

        public void AddEvent(PlayerEventType varType, EventDelegate varHandler)
        {
            mPlayer.RegisterPlayerEvent(varType, varHandler);
            // Recorded even when the player already had this handler; the extra unregister in
            // RemoveAllEvent then does nothing.
            mEvents.Add(new KeyValuePair<PlayerEventType, EventDelegate>(varType, varHandler));
        }

        public void RemoveAllEvent()
        {
            for (int i = 0; i < mEvents.Count; i++)
            {
                mPlayer.UnRegisterPlayerEvent(mEvents[i].Key, mEvents[i].Value);
            }
            mEvents.Clear();
        }
    }
}
