/*
 * Shows the rule screen, where two tabs switch between two mode panels. Start wires the close and
 * tab buttons, loads the rule config list and fills both panels up front. Each panel gets the
 * config entry whose modeid is 1 or 2, and one cloned row per description item, stacked downward.
 * After that, the tab handlers only toggle which panel is active. If a mode has no entry, its
 * panel is hidden and a localized fallback text is shown instead.
 */
namespace BELRODEX
{
    using UnityEngine;
    using PeldeRia;
    using BELRODEX;

    /// <summary>
    /// 规则界面
    /// </summary>
    public class UI_Rule : MonoBehaviour
    {
        /// <summary>
        /// 获取控件名字
        /// </summary>
        public static string VIEW_NAME = "Rule";

        /// <summary>
        /// Key passed to WindowManager when closing, so it must match the key the window was opened
        /// under.
        /// </summary>
        public static string VIEW_KEY
        {
			get { return "UI/GameSetting/Rule"; }
        }

        /// <summary>
        /// 规则配置数据
        /// </summary>
        private System.Collections.Generic.List<RuleConfigData> mRuleConfigData;


        private void Start()
        {
            //-- 触发事件 --
            UIHelper.SetButtonEvent(transform, "CloseBtn", this.CloseBtn);
            // Tab1 and Tab2 only switch panel visibility; both panels are already filled in Start.
            UIHelper.SetButtonEvent(transform, "RuleDescription/Tab1", this.ClassicMode);
            UIHelper.SetButtonEvent(transform, "RuleDescription/Tab2", this.MillionaireMode);

            //-- 初始化数据表 --
            mRuleConfigData = RuleConfig.getSingle().GetConfigData();
            // Only a warning is logged; GetModeDataByIndex returns null for a null list, so both
            // modes then take the fallback path in SetData.
            if (mRuleConfigData == null)
            {
                Log.Warning("Rule.cs mRuleConfigData is not NULL!");
            }

            UIHelper.SetActiveState(transform, "RuleDescription/Tab1/Tab1/Sprite", true);
            UIHelper.SetLabelText(transform, "RuleDescription/Tab1/Label", Localization.Get("SystemSetting text 26"));
            UIHelper.SetLabelText(transform, "RuleDescription/Tab2/Label", Localization.Get("SystemSetting text 27"));

            // Mode 1 is filled before mode 2, so a missing mode 2 leaves the fallback view showing
            // even though Tab1 is highlighted.
            SetData(GetModeDataByIndex(1), 1);
            SetData(GetModeDataByIndex(2), 2);
        }

        private void CloseBtn(GameObject varObj)
        {
            WindowManager.GetSingleton().DestoryWidowByName(VIEW_KEY);
        }

        /// <summary>
        /// Shows Mode_1 and hides the fallback node; it does not clear the fallback text.
        /// </summary>
        private void ClassicMode(GameObject varObj)
        {
            UIHelper.SetActiveState(transform, "Label_One", true);
            UIHelper.SetActiveState(transform, "MillionaireMode", false);
            UIHelper.SetActiveState(transform, "Mode_1", true);
            UIHelper.SetActiveState(transform, "Mode_2", false);
        }

        private void MillionaireMode(GameObject varObj)
        {
            UIHelper.SetActiveState(transform, "Label_One", true);
            UIHelper.SetActiveState(transform, "MillionaireMode", false);
            UIHelper.SetActiveState(transform, "Mode_1", false);
            UIHelper.SetActiveState(transform, "Mode_2", true);
        }

        /// <summary>
        /// Builds the rows for mode varModeIndex (1 or 2) from the template named "clone" under
        /// Mode_N/ClassicMode, or switches to the fallback view when varData is null.
        /// </summary>
        private void SetData(RuleConfigData varData, int varModeIndex)
        {
            if (varData == null)
            {
                UIHelper.SetLabelText(transform, "MillionaireMode/Label_Three", Localization.Get("SystemSetting text 25"));
                UIHelper.SetActiveState(transform, "Mode_" + varModeIndex, false);
                UIHelper.SetActiveState(transform, "MillionaireMode", true);
                UIHelper.SetActiveState(transform, "Label_One", false);
                return;
            }

            // Path depends on varModeIndex, e.g. mode 2 reads "Mode_2/ClassicMode/clone".
            Transform tempParentTran = transform.Find("Mode_" + varModeIndex + "/ClassicMode/clone");
            float tempTotalHeight = 0;
            for (int i = 0; i < varData.descList.Count; i++)
            {
                DescList tempDescList = varData.descList[i];
                if (tempDescList == null)
                {
                    continue;
                }
                GameObject tempObj = GameObject.Instantiate(tempParentTran.gameObject);
                // Clones become siblings of the template, so the lookups below find them by path
                // under ClassicMode.
                tempObj.transform.parent = tempParentTran.parent;
                tempObj.transform.localScale = Vector3.one;
                // The row is named by its id so the label paths below can reach it.
                tempObj.transform.name = tempDescList.id.ToString();
                tempObj.transform.localPosition = new Vector3(0, -tempTotalHeight, 0);

                UIHelper.SetLabelText(transform, "Mode_" + varModeIndex + "/ClassicMode/" + tempDescList.id + "/Label_Two", tempDescList.title);
                UIHelper.SetLabelText(transform, "Mode_" + varModeIndex + "/ClassicMode/" + tempDescList.id + "/Label_Three", tempDescList.desco);


                Transform tempDescoObj = transform.Find("Mode_" + varModeIndex + "/ClassicMode/" + tempDescList.id + "/Label_Three");
                if (tempDescoObj != null)
                {
                    UILabel tempDescoLabel = tempDescoObj.GetComponent<UILabel>();
                    if (tempDescoLabel != null)
                    {
                        // Each row adds its description label height plus 40 units of spacing,
                        // e.g. heights 60 and 30 put rows at y 0, -100 and -170; if the label is
                        // not found, the next row starts at the same y.
                        tempTotalHeight += tempDescoLabel.height + 26f + 14;
                    }
                }

			
                // Activated only after its texts are set.
                tempObj.gameObject.SetActive(true);
            }
        }


        /// <summary>
        /// Linear search returning the first entry whose modeid equals varIndex, or null when the
        /// list is null or nothing matches.
        /// </summary>
        private RuleConfigData GetModeDataByIndex(int varIndex)
        {
            if (mRuleConfigData != null)
            {
                for (int i = 0; i < mRuleConfigData.Count; i++)
                {
                    if (mRuleConfigData[i].modeid == varIndex)
                    {
                        return mRuleConfigData[i];
                    }
                }
            }
            return null;
        }
    }

}
