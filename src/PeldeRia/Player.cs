using System.Collections.Generic;

namespace PeldeRia
{
    public class Player
    {
        private Dictionary<PlayerEventType, List<PlayerEventDelegate>> mEvents = new Dictionary<PlayerEventType, List<PlayerEventDelegate>>();

        public PlayerData pPlayerData { get; private set; }

        public AirplaneColor pColor { get; set; }

        public Player(PlayerData varData, AirplaneColor varColor)
        {
            pPlayerData = varData;
            pColor = varColor;
        }

        public void RegisterPlayerEvent(PlayerEventType varType, PlayerEventDelegate varHandler)
        {
            List<PlayerEventDelegate> tempList;
            if (!mEvents.TryGetValue(varType, out tempList))
            {
                tempList = new List<PlayerEventDelegate>();
                mEvents.Add(varType, tempList);
            }
            tempList.Add(varHandler);
        }

        public void UnRegisterPlayerEvent(PlayerEventType varType, PlayerEventDelegate varHandler)
        {
            List<PlayerEventDelegate> tempList;
            if (mEvents.TryGetValue(varType, out tempList))
            {
                tempList.Remove(varHandler);
            }
        }

        public void NofityPlayerEvent(PlayerEvent varEvent)
        {
            List<PlayerEventDelegate> tempList;
            if (!mEvents.TryGetValue(varEvent.mEventType, out tempList))
            {
                return;
            }
            PlayerEventDelegate[] tempHandlers = tempList.ToArray();
            for (int i = 0; i < tempHandlers.Length; i++)
            {
                tempHandlers[i](varEvent);
            }
        }
    }
}
