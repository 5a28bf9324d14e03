/*
 * Shows a room time countdown that is visible only while 1 to 180 seconds remain. Awake hides it.
 * Start derives the remaining seconds from the battle model's server time minus whole seconds
 * since entering the room. Countdown then ticks once a second, updating the label and hiding
 * everything at zero.
 */
using PeldeRia;
using UnityEngine;

namespace BELRODEX
{
    public class BattleLeftTime : MonoBehaviour
    {
        private int LeftTime;
        void Awake()
        {
            Active(false);
        }

        void Start()
        {
            BattleModel tempModel = ModelManager.GetSingleton().GetModelByType(ModelType.MT_Battle) as BattleModel;
            if (tempModel != null)
            {
                if (tempModel.pTableData != null)
                {
                    // Table data takes priority over start data; with neither present no countdown
                    // starts. Example: iLeftTime 200 and 15.7 s since entering gives 185.
                    int tempTime = tempModel.pTableData.iLeftTime - (int)(Time.time - tempModel.mEnterRoomTime);
                    SetCountdown(tempTime);
                }
                else if (tempModel.pStartData != null)
                {
                    int tempTime = tempModel.pStartData.iLeftTime - (int)(Time.time - tempModel.mEnterRoomTime);
                    SetCountdown(tempTime);
                }
            }
        }

        void Update()
        {

        }

        public void SetCountdown(int varTime)
        {
            LeftTime = varTime;
            // First tick runs at once, then every second until Countdown cancels it.
            InvokeRepeating("Countdown", 0, 1);
        }

        /** 倒计时 */
        private void Countdown()
        {
            // At zero the repeat is cancelled and the time is hidden.
            if (LeftTime <= 0)
            {
                CancelInvoke("Countdown");
                Active(false);
            }
            else if (LeftTime > 180)
            {
                Active(false); 
            }
            else
            {
                Active(true);
            }
            // The text is set even on the zero tick, so the hidden label holds the zero-time text.
            SetTime(LeftTime);
            LeftTime--;
        }

        private void SetTime(int varTime)
        {
            // The localised string must contain a {0} slot for the formatted seconds.
            string tempStr = Localization.Get("Battle tips 3");
            tempStr = string.Format(tempStr, UIHelper.GetTextBySeconds(varTime)); 
            UIHelper.SetLabelText(transform, "Label", tempStr);
        }


        /**
         * 
         * 设置显示与隐藏
         * 
         */
        private void Active(bool varIs)
        {
            PeldeRia.UIHelper.SetActiveState(transform, "Sprite", varIs);
            PeldeRia.UIHelper.SetActiveState(transform, "Label", varIs);
        }
    }
}
