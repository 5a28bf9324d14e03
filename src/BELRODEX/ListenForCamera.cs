/*
 * Bridges input and game events to the camera machine. Gesture callbacks forward non-null gestures
 * to the machine cached in Awake, while hero events read GameCameraMachine.Instance at call time
 * and mostly request the 3D view. Hero subscriptions are made in Start and all removed in
 * OnDestroy. A separate list of string-message listeners is dispatched by matching each delegate's
 * method name.
 */
using System;
using System.Collections.Generic;
using PeldeRia;
using UnityEngine;

namespace BELRODEX
{
    /// <summary>
    /// Unity adds any missing drag, pinch, tap or swipe recognizer when this component is attached.
    /// </summary>
    [RequireComponent(typeof(DragRecognizer))]
    [RequireComponent(typeof(PinchRecognizer))]
    [RequireComponent(typeof(TapRecognizer))]
    [RequireComponent(typeof(SwipeRecognizer))]
    public class ListenForCamera : MonoBehaviour
    {
        public delegate void GameObjMsgDelegate(string methodName);

        /// <summary>
        /// Created lazily by the add and remove methods; null until one of them runs.
        /// </summary>
        protected List<GameObjMsgDelegate> gameObjMsgQueue;
        private PlayerEventQueue mPlayerMsgQueue;

        public GameCameraMachine pCameraMachine
        {
            get;
            set;
        }

        public static ListenForCamera Instance
        {
            get;
            set;
        }

        void Awake()
        {
            // Cached once; the gesture handlers use this reference, so it holds whatever Instance
            // was when this Awake ran.
            pCameraMachine = GameCameraMachine.Instance;

            Instance = this;
        }

        void Start()
        {
            Player hero = PlayerManager.GetSingleton().pHero;
            // With no hero nothing is subscribed and mPlayerMsgQueue stays null, which OnDestroy
            // tolerates.
            if (hero != null)
            {
                mPlayerMsgQueue = new PlayerEventQueue(hero);
                mPlayerMsgQueue.AddEvent(PlayerEventType.PE_SelfPlayerOperate, OnSelfPlayerOperate);
                mPlayerMsgQueue.AddEvent(PlayerEventType.PE_SelfAirplaneMoveBegin, OnSelfAirplaneMoveBegin);
                mPlayerMsgQueue.AddEvent(PlayerEventType.PE_DiceEnd, OnDiceEnd);
                mPlayerMsgQueue.AddEvent(PlayerEventType.PE_ChoicePlane, OnChoicePlane);
                mPlayerMsgQueue.AddEvent(PlayerEventType.PE_SwitchButtonClick, OnSwitchButtonClick);
            }
        }

        private void OnSelfPlayerOperate(BaseEvent evt)
        {
            // Four events lead to the same request, naming the target state by its type name.
            GameCameraMachine.Instance.SetNextState(typeof(ThreeDimensionalCamera).Name);
        }

        private void OnSelfAirplaneMoveBegin(BaseEvent evt)
        {
            GameCameraMachine.Instance.SetNextState(typeof(ThreeDimensionalCamera).Name);
        }

        private void OnDiceEnd(BaseEvent evt)
        {
            GameCameraMachine.Instance.SetNextState(typeof(ThreeDimensionalCamera).Name);
        }

        private void OnChoicePlane(BaseEvent evt)
        {
            GameCameraMachine.Instance.SetNextState(typeof(ThreeDimensionalCamera).Name);
        }

        // 视窗切换
        private void OnSwitchButtonClick(BaseEvent evt)
        {
            GameCameraMachine.Instance.SwitchView();
        }

        void OnDestroy()
        {
            if (mPlayerMsgQueue != null)
            {
                // Unhooks every hero event so the handlers stop firing once this component is
                // gone.
                mPlayerMsgQueue.RemoveAllEvent();
                mPlayerMsgQueue = null;
            }
        }


        void OnDoubleTap(TapGesture gesture)
        {
            if (gesture == null) return;

            pCameraMachine.OnTouch(gesture);
        }

        void OnDrag(DragGesture gesture)
        {
            if (gesture == null) return;

            pCameraMachine.OnTouch(gesture);
        }


        void OnPinch(PinchGesture gesture)
        {
            if (gesture == null) return;

            pCameraMachine.OnTouch(gesture);
        }
        void OnSwipe(SwipeGesture gesture)
        {
            if (gesture == null) return;

            // Only fast swipes reach the machine: a velocity of 900 is dropped, 1500 is forwarded.
            if (gesture.Velocity < 1200f) return;

            pCameraMachine.OnTouch(gesture);
        }

        void OnGameObjMsg(string methodName)
        {
            if (string.IsNullOrEmpty(methodName))
            {
                return;
            }
            if (gameObjMsgQueue != null && gameObjMsgQueue.Count > 0)
            {
                for (int i = 0; i < gameObjMsgQueue.Count; i++)
                {
                    GameObjMsgDelegate varFunc = gameObjMsgQueue[i];
                    // Delegates to static methods have a null Target and are skipped; every
                    // remaining delegate whose method name equals the message runs, so two objects
                    // with the same method both get it.
                    if (varFunc != null && varFunc.Target != null)
                    {
                        if (varFunc.Method.Name.Equals(methodName))
                        {
                            varFunc(methodName);
                        }
                    }
                }
            }
        }

        public void AddGameObjMsgListener(GameObjMsgDelegate varFunc)
        {
            if (gameObjMsgQueue == null)
            {
                gameObjMsgQueue = new List<GameObjMsgDelegate>();
            }
            // Delegate equality compares target and method, so adding the same pairing twice keeps
            // one entry.
            if (gameObjMsgQueue.Contains(varFunc))
            {
                return;
            }
            gameObjMsgQueue.Add(varFunc);
        }

        public void RemoveGameObjMsgListener(GameObjMsgDelegate varFunc)
        {
            if (gameObjMsgQueue == null)
            {
                // Removing from a never-used queue just creates an empty list; Remove on a missing
                // delegate changes nothing.
                gameObjMsgQueue = new List<GameObjMsgDelegate>();
            }
            gameObjMsgQueue.Remove(varFunc);
        }
    }
}
