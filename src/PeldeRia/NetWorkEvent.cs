/*
 * Network events keyed by their type. NotifyNetWorkEvent hands an event to the handlers registered
 * for the type stored in the event itself, using one table owned by a manager created on first
 * access.
 */
namespace PeldeRia
{
    public enum NetWorkEventType
    {
        NE_NotifyBeanAndDiamond
    }

    public class NetWorkEvent : BaseEvent
    {
        public NetWorkEventType mEventType;

        public NetWorkEvent(NetWorkEventType varType)
        {
            mEventType = varType;
        }
    }

    public class NetWorkEventManager
    {
        private static NetWorkEventManager mSingleton;

        private EventTable<NetWorkEventType> mEvents = new EventTable<NetWorkEventType>();

        public static NetWorkEventManager GetSingleton()
        {
            if (mSingleton == null)
            {
                mSingleton = new NetWorkEventManager();
            }
            return mSingleton;
        }

        public void RegisterNetWorkEvent(NetWorkEventType varType, EventDelegate varHandler)
        {
            mEvents.Register(varType, varHandler);
        }

        public void UnRegisterNetWorkEvent(NetWorkEventType varType, EventDelegate varHandler)
        {
            mEvents.UnRegister(varType, varHandler);
        }

        public void NotifyNetWorkEvent(NetWorkEvent varEvent)
        {
            // Each handler receives this same NetWorkEvent object as a BaseEvent and can cast it
            // back.
            mEvents.Send(varEvent.mEventType, varEvent);
        }
    }
}
