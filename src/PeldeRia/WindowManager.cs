/*
 * Manages two kinds of views. Windows are kept one per key, and opening a key again destroys the
 * previous instance. Dialogs are kept in a list so several can stack. All views are instantiated
 * under a "UI Root" object made on first use. CloseAllWindows, which the main service calls on
 * every scene change, destroys both kinds.
 */
using System.Collections.Generic;
using PeldeRia.UI;
using UnityEngine;
using ZalroRen.Res;

namespace PeldeRia
{
    /// <summary>
    /// Opens views by their key (their path under Resources) below the UI root and closes them by
    /// that key; the confirm and small-tips dialogs are views of their own.
    /// </summary>
    public class WindowManager
    {
        public const string CONFIRM_DIALOG_KEY = "UI/Common/ConfirmDialog";
        public const string SMALL_TIPS_KEY = "UI/Common/SmallTips";
        /// <summary>
        /// Seconds a small tip stays before GTimer closes it.
        /// </summary>
        private const float SMALL_TIPS_TIME = 2f;

        private static WindowManager mSingleton;

        private GameObject mUIRoot;
        private Dictionary<string, GameObject> mWindows = new Dictionary<string, GameObject>();
        private List<GameObject> mDialogs = new List<GameObject>();

        public static WindowManager GetSingleton()
        {
            if (mSingleton == null)
            {
                mSingleton = new WindowManager();
            }
            return mSingleton;
        }

        public GameObject OpenWindow(string varViewKey, OpenWindowCallBack varCallBack, ResourceLoadParam varParam)
        {
            // Replacing first keeps one instance per key; if creation then fails, the old window
            // is already gone and null is returned.
            DestoryWidowByName(varViewKey);
            GameObject tempView = CreateView(varViewKey);
            if (tempView == null)
            {
                return null;
            }
            mWindows[varViewKey] = tempView;
            if (varCallBack != null)
            {
                // The callback runs after the view is registered, so it can close the window by
                // its key.
                varCallBack(tempView, varParam);
            }
            return tempView;
        }

        public void DestoryWidowByName(string varViewKey)
        {
            GameObject tempView;
            if (mWindows.TryGetValue(varViewKey, out tempView))
            {
                mWindows.Remove(varViewKey);
                if (tempView != null)
                {
                    Object.Destroy(tempView);
                }
            }
        }

        public void CloseAllWindows()
        {
            foreach (GameObject tempView in mWindows.Values)
            {
                if (tempView != null)
                {
                    Object.Destroy(tempView);
                }
            }
            mWindows.Clear();
            // Dialogs are closed along with windows, so a scene change also removes open confirms
            // and tips.
            CloseAllDialogs();
        }

        /// <summary>
        /// Where an object of the scene shows on the UI: its position.
        /// </summary>
        public Vector3 GetPos(Transform varTrans)
        {
            return varTrans.position;
        }

        /// <summary>
        /// A question with OK (and Cancel unless varOnlyOK); the answer goes to varCallBack.
        /// </summary>
        public void OpenConfirmDialog(string varText, DialogActionDelegate varCallBack, bool varOnlyOK)
        {
            GameObject tempDialog = OpenDialog(CONFIRM_DIALOG_KEY, varText);
            if (tempDialog == null)
            {
                return;
            }
            // For an OK-only dialog, Cancel is hidden; its handler is still wired below but cannot
            // be clicked.
            UIHelper.SetActiveState(tempDialog.transform, "CancelBtn", !varOnlyOK);
            UIHelper.SetButtonEvent(tempDialog.transform, "OkBtn", delegate(GameObject varObj)
            {
                CloseDialog(tempDialog);
                if (varCallBack != null)
                {
                    varCallBack(DialogAction.OK, null);
                }
            });
            UIHelper.SetButtonEvent(tempDialog.transform, "CancelBtn", delegate(GameObject varObj)
            {
                CloseDialog(tempDialog);
                if (varCallBack != null)
                {
                    varCallBack(DialogAction.Cancel, null);
                }
            });
        }

        /// <summary>
        /// A short note that goes away by itself.
        /// </summary>
        public void OpenSmallTipsDialog(string varText)
        {
            GameObject tempDialog = OpenDialog(SMALL_TIPS_KEY, varText);
            if (tempDialog != null)
            {
                // If the tip was already closed, CloseDialog no longer finds it in mDialogs and
                // does nothing.
                GTimer.In(SMALL_TIPS_TIME, delegate() { CloseDialog(tempDialog); });
            }
        }

        public void CloseAllDialogs()
        {
            for (int i = 0; i < mDialogs.Count; i++)
            {
                if (mDialogs[i] != null)
                {
                    Object.Destroy(mDialogs[i]);
                }
            }
            mDialogs.Clear();
        }

        private GameObject OpenDialog(string varViewKey, string varText)
        {
            GameObject tempDialog = CreateView(varViewKey);
            if (tempDialog == null)
            {
                return null;
            }
            // Writes the text to a child named "Label"; a prefab without that child shows no text.
            UIHelper.SetLabelText(tempDialog.transform, "Label", varText);
            mDialogs.Add(tempDialog);
            return tempDialog;
        }

        private void CloseDialog(GameObject varDialog)
        {
            // Remove returns false for a dialog already closed or cleared by CloseAllDialogs, so a
            // late timer or a second click does not destroy it twice.
            if (mDialogs.Remove(varDialog) && varDialog != null)
            {
                Object.Destroy(varDialog);
            }
        }

        private GameObject CreateView(string varViewKey)
        {
            GameObject tempPrefab = Resources.Load(varViewKey, typeof(GameObject)) as GameObject;
            if (tempPrefab == null)
            {
                Log.Error("WindowManager: no view " + varViewKey);
                return null;
            }
            if (mUIRoot == null)
            {
                // Made on the first view and then reused; if it is destroyed, Unity's null check
                // causes a fresh one to be made.
                mUIRoot = new GameObject("UI Root");
            }
            GameObject tempView = Object.Instantiate(tempPrefab);
            tempView.name = tempPrefab.name;
            tempView.transform.parent = mUIRoot.transform;
            return tempView;
        }
    }
}
