/*
 * Holds the current GameScene and a static reference to itself for Game.GetCurrentScene. Awake
 * sets up the SDK and the payment environment before entering the login scene. Every switch goes
 * through GotoScene, which leaves the old scene and closes all windows before entering the new
 * one. Update runs due timers before the scene's own update.
 */
using Protocol;
using UnityEngine;

namespace PeldeRia
{
    /// <summary>
    /// The game's start, on the boot object: goes to the login scene, then ticks the timers and
    /// the current scene each frame.
    /// </summary>
    public class BELRODEXMainService : MonoBehaviour
    {
        private static BELRODEXMainService mSingleton;

        private GameScene mCurrentScene;

        public static BELRODEXMainService GetSingleton()
        {
            return mSingleton;
        }

        public GameScene pCurrentScene
        {
            get { return mCurrentScene; }
        }

        void Awake()
        {
            mSingleton = this;
            TSDKService.Init();
            BELRODEX.PayInterface.GetSingle().InitPayEnvironment();
            GotoScene(BELRODEXSceneType.LoginScene);
        }

        void Update()
        {
            GTimer.Update();
            if (mCurrentScene != null)
            {
                mCurrentScene.OnUpdate();
            }
        }

        void OnDestroy()
        {
            // Only the instance that set mSingleton tears down, so destroying a second copy leaves
            // the live one's scene and timers alone.
            if (mSingleton != this)
            {
                return;
            }
            LeaveScene();
            GTimer.Clear();
            mSingleton = null;
        }

        public void GotoScene(BELRODEXSceneType varType)
        {
            // Leaving first destroys the old scene's objects and handlers before the new scene
            // loads its own.
            LeaveScene();
            WindowManager.GetSingleton().CloseAllWindows();
            switch (varType)
            {
                case BELRODEXSceneType.LoginScene:
                    mCurrentScene = new LoginScene();
                    break;
                case BELRODEXSceneType.BattleScene:
                    mCurrentScene = new BattleScene();
                    break;
            }
            Log.Info("GotoScene " + varType);
            mCurrentScene.OnEnter();
        }

        private void LeaveScene()
        {
            if (mCurrentScene != null)
            {
                // Clears the field before OnLeave, so code that runs during the leave sees no
                // current scene.
                GameScene tempScene = mCurrentScene;
                mCurrentScene = null;
                tempScene.OnLeave();
            }
        }
    }
}
