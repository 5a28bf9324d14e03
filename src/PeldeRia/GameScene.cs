using System.Collections.Generic;
using UnityEngine;

namespace PeldeRia
{
    public delegate void SceneEventDelegate(BaseEvent varEvent);

    /// <summary>
    /// A scene: the objects it loaded, destroyed when it is left, and its events.
    /// </summary>
    public class GameScene
    {
        public enum LAYER
        {
            Player = 8
        }

        private Dictionary<SceneEventType, List<SceneEventDelegate>> mEvents = new Dictionary<SceneEventType, List<SceneEventDelegate>>();
        private List<GameObject> mObjects = new List<GameObject>();

        public virtual void OnEnter()
        {
        }

        public virtual void OnUpdate()
        {
        }

        public virtual void OnLeave()
        {
            for (int i = 0; i < mObjects.Count; i++)
            {
                if (mObjects[i] != null)
                {
                    Object.Destroy(mObjects[i]);
                }
            }
            mObjects.Clear();
            mEvents.Clear();
        }

        /// <summary>
        /// Puts the view at varPath into the scene; a missing one is skipped.
        /// </summary>
        protected void LoadView(string varPath)
        {
            GameObject tempPrefab = Resources.Load(varPath, typeof(GameObject)) as GameObject;
            if (tempPrefab == null)
            {
                Log.Warning("GameScene: no view " + varPath);
                return;
            }
            GameObject tempObj = Object.Instantiate(tempPrefab) as GameObject;
            tempObj.name = tempPrefab.name;
            mObjects.Add(tempObj);
        }

        public void RegisterSceneEvent(SceneEventType varType, SceneEventDelegate varHandler)
        {
            List<SceneEventDelegate> tempList;
            if (!mEvents.TryGetValue(varType, out tempList))
            {
                tempList = new List<SceneEventDelegate>();
                mEvents.Add(varType, tempList);
            }
            if (!tempList.Contains(varHandler))
            {
                tempList.Add(varHandler);
            }
        }

        public void UnRegisterSceneEvent(SceneEventType varType, SceneEventDelegate varHandler)
        {
            List<SceneEventDelegate> tempList;
            if (mEvents.TryGetValue(varType, out tempList))
            {
                tempList.Remove(varHandler);
            }
        }

        public void SendSceneEvent(SceneEventType varType, BaseEvent varEvent)
        {
            List<SceneEventDelegate> tempList;
            if (!mEvents.TryGetValue(varType, out tempList))
            {
                return;
            }
            SceneEventDelegate[] tempHandlers = tempList.ToArray();
            for (int i = 0; i < tempHandlers.Length; i++)
            {
                if (tempList.Contains(tempHandlers[i]))
                {
                    tempHandlers[i](varEvent);
                }
            }
        }
    }
}
