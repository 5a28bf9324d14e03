/*
 * Wires the Roll, Item and Switch buttons in Awake, and listens for who-rolls events on the scene
 * that is current then. It stops listening on the same scene when destroyed. Roll is shown only
 * when the announced seat is the hero's. Item switches on the mask with CancelItem as its
 * callback, and Switch forwards a player event to the hero.
 */
using PeldeRia;
using UnityEngine;

namespace BELRODEX
{
    /// <summary>
    /// The hero's actions: the Roll button, shown on the hero's turn, asks the server to cast the dice; the Item
    /// button dims the board to choose a prop's target, which a tap on the mask gives up.
    /// </summary>
    public class BattleMyAction : MonoBehaviour
    {
        /// <summary>
        /// Kept so OnDestroy unregisters from the scene it registered with, even after the current
        /// scene has changed.
        /// </summary>
        private GameScene mScene;

        void Awake()
        {
            UIHelper.SetButtonEvent(transform, "Roll", OnRoll);
            UIHelper.SetButtonEvent(transform, "Item", OnItem);
            UIHelper.SetButtonEvent(transform, "Switch", OnSwitch);
            mScene = Game.GetCurrentScene();
            if (mScene != null)
            {
                mScene.RegisterSceneEvent(SceneEventType.SE_Battle_Notify_WhoRollDice, OnWhoRollDice);
            }
        }

        void OnDestroy()
        {
            if (mScene != null)
            {
                mScene.UnRegisterSceneEvent(SceneEventType.SE_Battle_Notify_WhoRollDice, OnWhoRollDice);
            }
        }

        public void SetRoll(bool varIs)
        {
            UIHelper.SetActiveState(transform, "Roll", varIs);
        }

        void OnWhoRollDice(BaseEvent varData)
        {
            SceneEventEx<NextHandleInfo> tempEvent = varData as SceneEventEx<NextHandleInfo>;
            Player tempHero = PlayerManager.GetSingleton().pHero;
            // A wrong event type, missing data, no hero or another seat all hide Roll.
            SetRoll(tempEvent != null && tempEvent.mParam != null && tempHero != null && tempEvent.mParam.SeatID == tempHero.pPlayerData.seatId);
        }

        void OnRoll(GameObject varObj)
        {
            // Roll is hidden before the request, so it cannot send again until the next who-rolls
            // event shows it.
            SetRoll(false);
            BattleFlow.GetSingleton().RequestCast();
        }

        void OnSwitch(GameObject varObj)
        {
            Player tempHero = PlayerManager.GetSingleton().pHero;
            if (tempHero != null)
            {
                tempHero.NofityPlayerEvent(new PlayerEvent(PlayerEventType.PE_SwitchButtonClick));
            }
        }

        void OnItem(GameObject varObj)
        {
            // Without a mask controller, the button does nothing.
            if (BattleMaskUIController.instance != null)
            {
                UIHelper.SetActiveState(transform, "Item/Selected", true);
                // The mask gets CancelItem, which clears the Selected mark and switches the mask
                // off again.
                BattleMaskUIController.instance.SetPlayerMaskState(true, CancelItem);
            }
        }

        void CancelItem()
        {
            UIHelper.SetActiveState(transform, "Item/Selected", false);
            BattleMaskUIController.instance.SetPlayerMaskState(false);
        }
    }
}
