using PeldeRia;
using UnityEngine;

namespace BELRODEX
{
    /// <summary>
    /// The prop tags of the battle HUD (who got or was hit by which prop) and the icon that flies
    /// from where a prop was picked up to the prop bar, where it rests until the tag goes.
    /// </summary>
    public class BattlePropUIController : MonoBehaviour
    {
        public static BattlePropUIController Instance;

        public UILabel TagLabel;
        public float TagTime = 1.5f;
        public GameObject ObtainIcon;
        public Transform PropBar;
        public float ObtainTime = 0.5f;

        private System.Action mObtainEnd;

        void Awake()
        {
            Instance = this;
        }

        void OnDestroy()
        {
            if (Instance == this)
            {
                Instance = null;
            }
        }

        public void ShowGetPropTag(BELRODEXCharacter character, int propId)
        {
            ShowTag(string.Format(Localization.Get("Battle prop get"), character != null ? character.name : "", Localization.Get("Prop " + propId)));
        }

        public void ShowBePropTag(int propId, AirplaneColor color)
        {
            string tempName = Localization.Get("Prop " + propId);
            ShowTag(color == AirplaneColor.Null ? tempName : string.Format(Localization.Get("Battle prop hit"), color, tempName));
        }

        /// <summary>
        /// Flies the icon from uiPos to target (the prop bar when null), then calls onEnd.
        /// </summary>
        public void PlayObtainAnimation(int propId, Vector3 uiPos, Transform target, System.Action onEnd)
        {
            if (ObtainIcon == null)
            {
                return;
            }
            Transform to = target != null ? target : PropBar;
            mObtainEnd = onEnd;
            ObtainIcon.name = "Prop " + propId;
            ObtainIcon.SetActive(true);
            ObtainIcon.transform.position = uiPos;
            iTween.MoveTo(ObtainIcon, iTween.Hash(
                "position", to != null ? to.position : uiPos,
                "time", ObtainTime,
                "easetype", iTween.EaseType.easeInOutSine));
            CancelInvoke("OnObtainEnd");
            Invoke("OnObtainEnd", ObtainTime);
        }

        void OnObtainEnd()
        {
            ObtainIcon.SetActive(TagLabel != null && TagLabel.gameObject.activeSelf);
            if (mObtainEnd != null)
            {
                System.Action end = mObtainEnd;
                mObtainEnd = null;
                end();
            }
        }

        private void ShowTag(string text)
        {
            if (TagLabel == null)
            {
                return;
            }
            TagLabel.text = text;
            TagLabel.gameObject.SetActive(true);
            CancelInvoke("HideTag");
            Invoke("HideTag", TagTime);
        }

        /// <summary>
        /// The tag goes, and with it an icon resting at the prop bar.
        /// </summary>
        void HideTag()
        {
            TagLabel.gameObject.SetActive(false);
            if (ObtainIcon != null && !IsInvoking("OnObtainEnd"))
            {
                ObtainIcon.SetActive(false);
            }
        }
    }
}
