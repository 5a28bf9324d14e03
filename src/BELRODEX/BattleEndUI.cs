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
            UIHelper.SetLabelText(transform, "Title", string.Format(Localization.Get("Battle end 1"), GetColorName(tempInfo.chWhoWin, AirplaneColor.Red)));
            TBalanceInfo tempBalance = tempInfo.stBalanceInfo;
            for (int i = 0; i < tempBalance.chSeatNum && i < tempBalance.astPlayerBalanceInfo.Length; i++)
            {
                TPlayerBalanceInfo tempRow = tempBalance.astPlayerBalanceInfo[i];
                UIHelper.SetActiveState(transform, "Row_" + i, true);
                UIHelper.SetLabelText(transform, "Row_" + i + "/Label", string.Format(Localization.Get("Battle end 2"),
                    GetColorName(tempRow.chSeatID, AirplaneColor.Null), tempRow.nArriveNum, tempRow.nMaxPlaneNum));
            }
        }

        /// <summary>The seat's colour; varFallback when no player sits there (red for the winner, as the banner falls back).</summary>
        private string GetColorName(int varSeatID, AirplaneColor varFallback)
        {
            Player tempPlayer = PlayerManager.GetSingleton().GetPlayerBySeatID(varSeatID);
            return (tempPlayer == null ? varFallback : tempPlayer.pColor).ToString();
        }

        private void OnClose(GameObject varObj)
        {
            BELRODEXMainService.GetSingleton().GotoScene(BELRODEXSceneType.LoginScene);
        }
    }
}
