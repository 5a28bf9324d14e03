/*
 * Fills the results window from the finish notice stored in the battle-end model, and makes its
 * close button leave for the login scene. The button is wired first, so the window can still be
 * closed when there is no model or no notice. In that case the title and rows are not filled.
 */
using PeldeRia;
using UnityEngine;
using ZalnoMex;

namespace BELRODEX
{
    /// <summary>The results window: the winner and each seat's planes home; closing it leaves the match.</summary>
    public class BattleEndUI : MonoBehaviour
    {
        public static string VIEW_KEY = "UI/Battle/BattleEndUI";

        void Start()
        {
            UIHelper.SetButtonEvent(transform, "CloseBtn", OnClose);
            BattleEndModules tempModel = ModelManager.GetSingleton().GetModelByType(ModelType.MT_BattleEnd) as BattleEndModules;
            if (tempModel == null || tempModel.pFinishData == null)
            {
                return;
            }
            CNotifyFinish tempInfo = tempModel.pFinishData;
            // A winner with no colour is red, as the banner falls back.
            AirplaneColor tempWinner = PlaneCharacterManager.GetColor(tempInfo.chWhoWin);
            UIHelper.SetLabelText(transform, "Title", string.Format(Localization.Get("Battle end 1"), tempWinner == AirplaneColor.Null ? AirplaneColor.Red : tempWinner));
            TBalanceInfo tempBalance = tempInfo.stBalanceInfo;
            // The loop stops at the seat count or the array length, whichever is smaller; row i is
            // switched on and shows the seat's colour, planes arrived and plane total.
            for (int i = 0; i < tempBalance.chSeatNum && i < tempBalance.astPlayerBalanceInfo.Length; i++)
            {
                TPlayerBalanceInfo tempRow = tempBalance.astPlayerBalanceInfo[i];
                UIHelper.SetActiveState(transform, "Row_" + i, true);
                UIHelper.SetLabelText(transform, "Row_" + i + "/Label", string.Format(Localization.Get("Battle end 2"),
                    PlaneCharacterManager.GetColor(tempRow.chSeatID), tempRow.nArriveNum, tempRow.nMaxPlaneNum));
            }
        }

        private void OnClose(GameObject varObj)
        {
            // Closing returns to the login scene rather than the lobby.
            BELRODEXMainService.GetSingleton().GotoScene(BELRODEXSceneType.LoginScene);
        }
    }
}
