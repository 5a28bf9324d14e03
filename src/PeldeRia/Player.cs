/*
 * A player with its data, its color and its own event table; events reach only the handlers
 * registered on this player.
 */
namespace PeldeRia
{
    public class Player
    {
        private EventTable<PlayerEventType> mEvents = new EventTable<PlayerEventType>();

        public PlayerData pPlayerData { get; private set; }

        public AirplaneColor pColor { get; set; }

        public Player(PlayerData varData, AirplaneColor varColor)
        {
            pPlayerData = varData;
            pColor = varColor;
        }

        public void RegisterPlayerEvent(PlayerEventType varType, EventDelegate varHandler)
        {
            mEvents.Register(varType, varHandler);
        }

        public void UnRegisterPlayerEvent(PlayerEventType varType, EventDelegate varHandler)
        {
            mEvents.UnRegister(varType, varHandler);
        }

        public void NofityPlayerEvent(PlayerEvent varEvent)
        {
            // The key comes from the event's own mEventType field.
            mEvents.Send(varEvent.mEventType, varEvent);
        }
    }
}
