/*
 * Shows one profile title entry with lock, VIP and highlight states, and raises onOpenTitle with
 * itself when selected; the static RequestTextForTitleView binds a customization item and fills in
 * its localized title.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace MTGPQ.View
{
    public class TitleView : MonoBehaviour
    {

		[Header("UI")]
        [SerializeField] private TextMeshProUGUI m_pTitleText;
		[SerializeField] private Image m_pLockImage;
		[SerializeField] private Image m_pHighlightImage;

		[SerializeField] private Color m_cLockedColor;
        [SerializeField] private Color m_cUnlockedColor;

		[Header ("VIP")]
		[SerializeField] private Color m_cVIPColorUnlocked;
		[SerializeField] private Color m_cVIPColorlocked;
		[SerializeField] private Color m_cVIPColorImagelocked;
		[SerializeField] private Image m_pVIPImage;

		public MTGPQ.Model.CustomizationItem CustomizationItem
		{
            get;
            private set;            
            }

		public class OpenTitleEvent : UnityEngine.Events.UnityEvent<TitleView>
		{
		}

		public OpenTitleEvent onOpenTitle = new OpenTitleEvent ();
		
		/// <summary>
		/// The VIP states recolor the text and VIP image, while non-VIP only hides the image and
		/// leaves colors alone. SetLockState also sets the text color, so whichever of the two runs
		/// last decides it.
		/// </summary>
		public void SetVIPState (bool bIsVip, bool bLocked)
        {
            if (bIsVip && !bLocked)
            {
                m_pTitleText.color = m_cVIPColorUnlocked;
                m_pVIPImage.enabled = bIsVip;
                m_pVIPImage.color = m_cUnlockedColor;
            }
            else if (bIsVip && bLocked)
            {
                m_pTitleText.color = m_cVIPColorlocked;
                m_pVIPImage.enabled = bIsVip;
                m_pVIPImage.color = m_cVIPColorImagelocked;
            }
            else
            {
                m_pVIPImage.enabled = bIsVip;
            }
        }

		public void SetLockState (bool bLocked)
		{
            if (bLocked)
            {
                m_pTitleText.color = m_cLockedColor;
                m_pLockImage.color = m_cLockedColor;
            }
            else
            {
                m_pTitleText.color = m_cUnlockedColor;
                m_pLockImage.color = m_cUnlockedColor;
            }
			m_pLockImage.enabled = bLocked;			
		}

		/// <summary>
		/// Reads isActiveAndEnabled, so this is also false when the lock image's object is
		/// inactive, not only after SetLockState(false).
		/// </summary>
		public bool Locked
		{
			get { return m_pLockImage.isActiveAndEnabled; }
		}

        public void SelectTitle()
        {
            if(onOpenTitle != null)
            {
                onOpenTitle.Invoke(this);
            }
        }

		public void SetHighlightActive(bool bActive)
		{
			m_pHighlightImage.gameObject.SetActive(bActive);
		}


		/// <summary>
		/// Uses activeSelf, so it reflects SetHighlightActive whether or not a parent is active.
		/// </summary>
		public bool IsHighlighted()
		{
			return m_pHighlightImage.gameObject.activeSelf;
		}

		/// <summary>
		/// Static so it can set the private title text of the given view. The item is stored before
		/// its data is read, and the text is the localization of the data's display title key.
		/// </summary>
		public static void RequestTextForTitleView (
			TitleView pTitleView, MTGPQ.Model.CustomizationItem pCustomizationItem)
		{
			pTitleView.CustomizationItem = pCustomizationItem;

			MTGPQ.Data.ProfileCustomizationItemData pProfileCustomizationItemData =
				pCustomizationItem.GetData ();
		
			string sTitle =
				Lorrorio.Localization.Localization.GetString (
					pProfileCustomizationItemData.DisplayTitleKeyName);

            pTitleView.m_pTitleText.text = sTitle;
        }
		
    }
}
