/*
 * Displays one board location with its localized name, a card count, an icon and a content object.
 * SwapContents exchanges the location type, icon sprite, count text, content and scroll area with
 * another view. This lets two panels trade roles without any objects being moved.
 */
using MTGPQ.Data;
using Solmevio.Utils;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Lorrorio.Localization;

namespace MTGPQ.View {

    public class UGUILocationView : AutoReferenceMonoBehaviour {

        [SerializeField]
        protected LocationType m_eLocation;

        [SerializeField]
        protected Image m_imageIcon;

        [SerializeField]
        protected TextMeshProUGUI m_textCount;

        [SerializeField]
        protected TextMeshProUGUI m_textName;

        [IgnoreAutoReference]
        [SerializeField]
        protected GameObject m_pContent;

        [IgnoreAutoReference]
        [SerializeField]
        protected RectTransform m_tScrollRect;

        protected void Start() {
            UpdateText();
        }

        /// <summary>
        /// Uses activeInHierarchy, so this reports false when a parent is inactive even if the
        /// content itself is active.
        /// </summary>
        public bool IsContentVisible() {
            return m_pContent.gameObject.activeInHierarchy;
        }

        public void SetContentVisible(bool bVisible) {
            if (m_pContent != null) {
                m_pContent.SetActive(bVisible);
            }
        }

        public bool IsLocationType(LocationType eType) {
            return eType == m_eLocation;
        }

        public LocationType GetLocationType() {
            return m_eLocation;
        }

        /// <summary>
        /// Writes the number as plain text, so 7 shows as "7". Nothing happens if no count label is
        /// assigned.
        /// </summary>
        public void SetCardCount(int iCount) {
            if (m_textCount != null) {
                m_textCount.text = string.Format("{0}", iCount);
            }
        }

        /// <summary>
        /// Prefers the explicit scroll rect. If none is set, it falls back to the content's
        /// transform when that is a RectTransform, and it returns null when neither applies.
        /// </summary>
        public RectTransform GetScrollRect() {
            if (m_tScrollRect != null) {
                return m_tScrollRect;
            }

            if (m_pContent != null) {
                return m_pContent.transform as RectTransform;
            }

            return null;
        }

        public void SwapContents(UGUILocationView pOther) {
            // The location type is swapped first so that both UpdateText calls read the new
            // values. Sprites and count text are swapped only when both views have them assigned.
            RenrenorGeneralUtility.Swap(ref m_eLocation, ref pOther.m_eLocation);
            pOther.UpdateText();
            UpdateText();

            if (m_imageIcon != null && pOther.m_imageIcon != null) {
                var pTemp = m_imageIcon.sprite;
                m_imageIcon.sprite = pOther.m_imageIcon.sprite;
                pOther.m_imageIcon.sprite = pTemp;
            }

            if (m_textCount != null && pOther.m_textCount != null) {
                var pTemp = m_textCount.text;
                m_textCount.text = pOther.m_textCount.text;
                pOther.m_textCount.text = pTemp;
            }

            // Only the references are swapped, so afterwards each view controls the other's former
            // content object.
            RenrenorGeneralUtility.Swap(ref m_pContent, ref pOther.m_pContent);
            RenrenorGeneralUtility.Swap(ref m_tScrollRect, ref pOther.m_tScrollRect);
        }

        public void UpdateText() {
            if (m_textName != null) {
                // The key is built from the enum name: a value named Hand would give
                // GameScene_Player_Hand. The localized result is then upper-cased.
                string sKey = string.Format ("GameScene_Player_{0}", m_eLocation);
				m_textName.text = Localization.GetString (sKey).ToUpper ();
            }
        }

    }

}
