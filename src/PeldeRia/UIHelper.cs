/*
 * Every helper goes through the private Find, which checks for a null root before calling
 * Transform.Find with a slash-separated path. Lookups are not cached, so each call searches again.
 */
using UnityEngine;

namespace PeldeRia
{
    /// <summary>
    /// Shortcuts on the object at a path below a root; each does nothing when nothing is there.
    /// </summary>
    public static class UIHelper
    {
        private static Transform Find(Transform varRoot, string varPath)
        {
            if (varRoot == null)
            {
                return null;
            }
            // Transform.Find matches a path of child names such as "Panel/OkBtn", relative to
            // varRoot.
            return varRoot.Find(varPath);
        }

        public static T GetComponent<T>(Transform varRoot, string varPath) where T : Component
        {
            Transform tempTrans = Find(varRoot, varPath);
            if (tempTrans == null)
            {
                return null;
            }
            // Searches the found object only, not its children.
            return tempTrans.GetComponent<T>();
        }

        public static void SetLabelText(Transform varRoot, string varPath, string varText)
        {
            UILabel tempLabel = GetComponent<UILabel>(varRoot, varPath);
            if (tempLabel != null)
            {
                tempLabel.text = varText;
            }
        }

        public static void SetActiveState(Transform varRoot, string varPath, bool varActive)
        {
            Transform tempTrans = Find(varRoot, varPath);
            if (tempTrans != null)
            {
                tempTrans.gameObject.SetActive(varActive);
            }
        }

        public static void SetButtonEvent(Transform varRoot, string varPath, UIEventListener.VoidDelegate varClick)
        {
            Transform tempTrans = Find(varRoot, varPath);
            if (tempTrans == null)
            {
                return;
            }
            // Assigns rather than adds, so a second call replaces the earlier click handler.
            UIEventListener.Get(tempTrans.gameObject).onClick = varClick;
        }

        public static void SetTraPosition(Transform varRoot, string varPath, Vector3 varPos)
        {
            Transform tempTrans = Find(varRoot, varPath);
            if (tempTrans != null)
            {
                // Sets localPosition, which is relative to the parent rather than world space.
                tempTrans.localPosition = varPos;
            }
        }

        /// <summary>
        /// Seconds as minutes and seconds, "mm:ss".
        /// </summary>
        public static string GetTextBySeconds(int varSeconds)
        {
            // 125 gives "02:05". Minutes are not wrapped into hours, so 3600 gives "60:00". A
            // negative count puts the sign on the seconds: -5 gives "00:-05".
            return string.Format("{0:D2}:{1:D2}", varSeconds / 60, varSeconds % 60);
        }
    }
}
