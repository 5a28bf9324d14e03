using System.Collections.Generic;

namespace PeldeRia
{
    public enum NetWorkEventType
    {
        NE_NotifyBeanAndDiamond
    }

    public delegate void NetWorkEventDelegate(BaseEvent varEvent);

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

        private Dictionary<NetWorkEventType, List<NetWorkEventDelegate>> mEvents = new Dictionary<NetWorkEventType, List<NetWorkEventDelegate>>();

        public static NetWorkEventManager GetSingleton()
        {
            if (mSingleton == null)
            {
                mSingleton = new NetWorkEventManager();
            }
            return mSingleton;
        }

        public void RegisterNetWorkEvent(NetWorkEventType varType, NetWorkEventDelegate varHandler)
        {
            List<NetWorkEventDelegate> tempList;
            if (!mEvents.TryGetValue(varType, out tempList))
            {
                tempList = new List<NetWorkEventDelegate>();
                mEvents.Add(varType, tempList);
            }
            tempList.Add(varHandler);
        }

        public void UnRegisterNetWorkEvent(NetWorkEventType varType, NetWorkEventDelegate varHandler)
        {
            List<NetWorkEventDelegate> tempList;
            if (mEvents.TryGetValue(varType, out tempList))
            {
                tempList.Remove(varHandler);
            }
        }

        public void NotifyNetWorkEvent(NetWorkEvent varEvent)
        {
            List<NetWorkEventDelegate> tempList;
            if (!mEvents.TryGetValue(varEvent.mEventType, out tempList))
            {
                return;
            }
            NetWorkEventDelegate[] tempHandlers = tempList.ToArray();
            for (int i = 0; i < tempHandlers.Length; i++)
            {
                tempHandlers[i](varEvent);
            }
        }
    }
}
