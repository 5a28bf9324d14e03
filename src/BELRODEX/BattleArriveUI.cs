/*
 * Shows a coloured arrow over the board cell where a plane has arrived, and hides it when the
 * plane's animation ends or the game reconnects. Start loads one arrow prefab, keeps it hidden,
 * and caches four arrow materials keyed by their asset names. It then subscribes to the scene's
 * arrive, animation-end and reconnection events. OpenPlaneArrive finds the cell from the event's
 * seat and position, gives the arrow the player's colour material and places it there. OnDestroy
 * destroys the arrow and removes the same three subscriptions.
 */
using System.Collections.Generic;
using GameDefine;
using PeldeRia;
using UnityEngine;

namespace BELRODEX
{
    public class BattleArriveUI : MonoBehaviour
    {
        /// <summary>
        /// Scene the events were registered on; OnDestroy needs the same instance to unregister
        /// them.
        /// </summary>
        private GameScene mScene;
        private Grid mGrid;
        /// <summary>
        /// The single arrow instance shared by every arrival; each new arrival moves it rather than
        /// creating another.
        /// </summary>
        private GameObject mArriveObj;
        /// <summary>
        /// Arrow materials keyed by Material.name, so lookups only succeed when the asset names
        /// have the "Arrow_" plus colour form.
        /// </summary>
        private Dictionary<string, Material> mMaterial;

        void Start()
        {
            Object tempObj = Resources.Load("Effect/Scene/Arrows/arrow/Big_arrow", typeof(GameObject));
            mArriveObj = Instantiate(tempObj) as GameObject;
            // Instantiate is given whatever Resources.Load returned, so this only catches a failed
            // instantiation; on failure no materials or events are set up.
            if (mArriveObj == null)
            {
                Helper.LogError("Resources.Load Effect/Scene/Arrows/arrow/Big_arrow is Error");
                return;
            }
            Helper.SetLayer(mArriveObj, GameScene.LAYER.Player);
            mArriveObj.SetActive(false);
            mMaterial = new Dictionary<string, Material>();
            Material mRed = Resources.Load("Effect/Scene/Arrows/arrow/Arrow_Red") as Material;
            Material mBlue = Resources.Load("Effect/Scene/Arrows/arrow/Arrow_Blue") as Material;
            Material mGreen = Resources.Load("Effect/Scene/Arrows/arrow/Arrow_Green") as Material;
            Material mYellow = Resources.Load("Effect/Scene/Arrows/arrow/Arrow_Yellow") as Material;
            if (mRed == null || mBlue == null || mGreen == null || mYellow == null)
            {
                Helper.LogError("Resources.Load Effect/Scene/Arrows/arrow/BELRODEX_jiantou is Error");
                return;
            }
            mMaterial.Add(mRed.name, mRed);
            mMaterial.Add(mBlue.name, mBlue);
            mMaterial.Add(mGreen.name, mGreen);
            mMaterial.Add(mYellow.name, mYellow);  
            // Events are registered only after every asset loaded, so a failed load above leaves
            // this component not listening at all.
            mScene = Game.GetCurrentScene();
            if (mScene != null)
            {
                mScene.RegisterSceneEvent(SceneEventType.SE_Battle_Notify_PlaneArrive, OpenPlaneArrive);
                mScene.RegisterSceneEvent(SceneEventType.SE_Battle_Notify_PlaneAnimaionEnd, ClosePlaneArrive);
                // A reconnection also hides the arrow, so an arrow shown before the connection
                // dropped does not stay behind.
                mScene.RegisterSceneEvent(SceneEventType.SE_Battle_Notify_Reconnection, ClosePlaneArrive);
            }
        }

        private void OnDestroy()
        {
            mMaterial = null;
            Destroy(mArriveObj);
            mArriveObj = null;
            mGrid = null;
            if (mScene != null)
            {
                mScene.UnRegisterSceneEvent(SceneEventType.SE_Battle_Notify_PlaneArrive, OpenPlaneArrive);
                mScene.UnRegisterSceneEvent(SceneEventType.SE_Battle_Notify_PlaneAnimaionEnd, ClosePlaneArrive);
                mScene.UnRegisterSceneEvent(SceneEventType.SE_Battle_Notify_Reconnection, ClosePlaneArrive);
            }
        }

        /**
         * 打开箭头
         * 
         */
        public void OpenPlaneArrive(BaseEvent varData)
        {
            SceneEventEx<DoFlyData> tempEvent = varData as SceneEventEx<DoFlyData>;
            if (tempEvent == null || tempEvent.mParam == null)
            {
                Helper.LogError("BattleArriveUI: SetPlaneArrive() tempEvent == null || tempEvent.mParam == null");
                return;
            }
            ZalnoMex.TPositionInfo tempPos = tempEvent.mParam.astPlaneInfo.stPosInfo;
            Player tempPlayer = PlayerManager.GetSingleton().GetPlayerBySeatID(tempEvent.mParam.astPlaneInfo.chSeatID);
            if (tempPlayer == null)
            {
                return;
            }
            // The cell is resolved from the player's colour, position and seat; no arrow is shown
            // for the start or end areas, or when no cell matches.
            mGrid = GridManager.GetSingleton().GetModelGrid(tempPlayer.pColor, tempPos, tempEvent.mParam.astPlaneInfo.chSeatID);
            if (mGrid == null || mGrid.mPoint == SpecialPoint.START_AREA || mGrid.mPoint == SpecialPoint.END_AREA)
            {
                return; 
            }
            // For example, a Red player gives the key "Arrow_Red", matching the cached Arrow_Red
            // material.
            string tempStr = "Arrow_" + tempPlayer.pColor.ToString();
            if (!mMaterial.ContainsKey(tempStr))
            {
                Helper.LogError("mMaterial.ContainsKey(tempStr) is Error");
                return;
            }
            MeshRenderer renderer = UIHelper.GetComponent<MeshRenderer>(mArriveObj.transform, "Big_arrow/BELRODEX_dajiantou");
            if (renderer != null)
            {
                renderer.material = mMaterial[tempStr];
            }
            mArriveObj.SetActive(true);
            // Positioned 0.3 units above the cell object so the arrow sits over the cell rather
            // than inside it.
            mArriveObj.transform.position = new Vector3(mGrid.mObj.transform.position.x,
                                                        mGrid.mObj.transform.position.y + 0.3f,
                                                        mGrid.mObj.transform.position.z);
        }

        /**
         * 关闭箭头
         * 
         */
        public void ClosePlaneArrive(BaseEvent varData)
        {
            if (mArriveObj == null)
            {
                Log.Info("BattleArriveUI.cs ClosePlaneArrive mArriveObj is null");
                return;
            }
            mArriveObj.SetActive(false);
        }
    }
}
