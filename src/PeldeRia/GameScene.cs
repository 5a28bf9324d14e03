/*
 * Base for scenes driven by the main service: OnEnter once, OnUpdate each frame, then OnLeave.
 * Objects made by LoadView are tracked and destroyed on leave, and the scene's event table is
 * cleared at the same time. An override of OnLeave must call base.OnLeave, or the views and
 * handlers outlive the scene.
 */
using System.Collections.Generic;
using UnityEngine;

namespace PeldeRia
{
    /// <summary>
    /// A scene: the objects it loaded, destroyed when it is left, and its events.
    /// </summary>
    public class GameScene
    {
        public enum LAYER
        {
            /// <summary>
            /// Unity layer number 8; Helper.SetLayer casts it to int.
            /// </summary>
            Player = 8
        }

        private EventTable<SceneEventType> mEvents = new EventTable<SceneEventType>();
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
                // An entry may already have been destroyed elsewhere; Unity's null check skips it.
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
            GameObject tempObj = Object.Instantiate(tempPrefab);
            // Removes the "(Clone)" suffix that Instantiate adds, so the object keeps the prefab's
            // name.
            tempObj.name = tempPrefab.name;
            mObjects.Add(tempObj);
        }

        public void RegisterSceneEvent(SceneEventType varType, EventDelegate varHandler)
        {
            mEvents.Register(varType, varHandler);
        }

        public void UnRegisterSceneEvent(SceneEventType varType, EventDelegate varHandler)
        {
            mEvents.UnRegister(varType, varHandler);
        }

        public void SendSceneEvent(SceneEventType varType, BaseEvent varEvent)
        {
            mEvents.Send(varType, varEvent);
        }
    }
}
