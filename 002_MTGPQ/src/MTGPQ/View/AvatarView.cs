/*
 * Displays one avatar tile with a raw image, lock tint, highlight, VIP badge and store-status
 * badge, and raises an event carrying the tile when it is selected. RequestImageForAvatarView
 * binds a customization item to a tile, sets the animator's Loading flag and asks ArtManager for
 * the framed image, clearing the flag in the completion callback. OnEnable shows the loading
 * texture and OnDisable clears the image, lock and store badges, so a reused tile starts blank.
 */
using System;
using System.Text;
using MTGPQ.Data;
using MTGPQ.Model;
using UnityEngine;
using UnityEngine.UI;

namespace MTGPQ.View
{
	public class AvatarView : MonoBehaviour
	{
		[Header("View")]
		[SerializeField]
		private GameObject m_pLock = null;
		[SerializeField]
		private Color m_pLockedColor;
		[SerializeField]
		private Color m_pUnlockedColor;

		[Header("UI")]
		[SerializeField]
		private RawImage m_pAvatarImage = null;
		[SerializeField]
		private GameObject m_pHighlight = null;

		[Header("UI Store Status")]
		[SerializeField]
		private GameObject m_pStoreStatusRoot = null;
		[SerializeField]
		private GameObject m_pInStoreStatus = null;
		[SerializeField]
		private GameObject m_pAvailableSoonStatus = null;
		[SerializeField]
		private GameObject m_pNotAvailable = null;

		[Header("VIP")]
		[SerializeField]
		private GameObject m_pAvailableVIP = null;
		[SerializeField]
		private TMPro.TextMeshProUGUI m_tVIPText = null;

		[Header("Loading")]
		[SerializeField]
		private Texture m_pLoadingTexture = null;
		[SerializeField]
		private Animator m_pAnimator = null;

		public OpenAvatarEvent onOpenAvatar = new OpenAvatarEvent();

		public CustomizationItem CustomizationItem { get; private set; }
		/// <summary>
		/// Lock state is read from the lock object's own active flag rather than stored separately,
		/// so it reflects whatever last toggled that object.
		/// </summary>
		public bool Locked
		{
			get
			{
				return m_pLock.activeSelf;
			}
		}

		public void SetLockState(bool bLocked)
		{
			m_pLock.SetActive(bLocked);

			// Locked is read after the toggle, so the tint follows the lock object's resulting
			// state.
			if (Locked)
			{
				m_pAvatarImage.color = m_pLockedColor;
			}
			else
			{
				m_pAvatarImage.color = m_pUnlockedColor;
			}
		}

		public void SetVIPState(bool IsVIP)
		{
			// The localized VIP string is formatted with an empty argument, and the text is set
			// the same way whether or not the badge is shown.
			string vipAvatarText = string.Format(Lorrorio.Localization.Localization.GetString("Subscription_VIPTier"), String.Empty);
			m_tVIPText.text = vipAvatarText;
			m_pAvailableVIP.SetActive(IsVIP);
		}

		/// <summary>
		/// Every badge, root included, is hidden first so at most one status shows;
		/// AvatarStoreState.None, or any value without a case, leaves them all hidden.
		/// </summary>
		public void SetStoreState(AvatarStoreState eAvatarStoreState)
		{
			// Clear State
			m_pStoreStatusRoot.SetActive(false);
			m_pAvailableSoonStatus.SetActive(false);
			m_pInStoreStatus.SetActive(false);
			m_pNotAvailable.SetActive(false);
			
			// Set state active
			switch (eAvatarStoreState)
			{
				case AvatarStoreState.WillBeAvailableSoon:
				{
					m_pStoreStatusRoot.SetActive(true);
					m_pAvailableSoonStatus.SetActive(true);
					break;
				}
				case AvatarStoreState.IsAvailableInStore:
				{
					m_pStoreStatusRoot.SetActive(true);
					m_pInStoreStatus.SetActive(true);
					break;
				}
				case AvatarStoreState.NotAvailable:
				{
					m_pStoreStatusRoot.SetActive(true);
					m_pNotAvailable.SetActive(true);
					break;
				}
			}
		}

		protected virtual void OnEnable()
		{
			m_pAvatarImage.texture = m_pLoadingTexture;
			// Resets the UV rect to cover the whole loading texture, discarding whatever rect the
			// image had before.
			m_pAvatarImage.uvRect = new Rect(0, 0, 1, 1);
		}

		public void SelectAvatar()
		{
			// onOpenAvatar is initialized at declaration but is a public field, so it can be
			// replaced with null.
			if (onOpenAvatar != null)
			{
				onOpenAvatar.Invoke(this);
			}
		}

		public void SetHighlightActive(bool bActive)
		{
			m_pHighlight.SetActive(bActive);
		}

		public bool IsHighlighted()
		{
			return m_pHighlight.activeSelf;
		}

		protected virtual void OnDisable()
		{
			m_pAvatarImage.texture = null;
			// Unlocking here also restores the unlocked tint on the image.
			SetLockState(false);
			SetStoreState(AvatarStoreState.None);
		}

		public static ArtManager.Texture2DRequest RequestImageForAvatarView(AvatarView pAvatarView, CustomizationItem pCustomizationItem, Action pOnDone = null)
		{
			// Loading is set before the request, and only the completion callback clears it.
			pAvatarView.m_pAnimator.SetBool("Loading", true);
			pAvatarView.CustomizationItem = pCustomizationItem;

			ProfileCustomizationItemData pItemData = pCustomizationItem.GetData();

			string sFileName = pItemData.DisplayAssetName;
			string sSetCode = pItemData.DisplayAssetSet;

			string sArtworkUrl = ArtManager.GetCardArtPath(sSetCode, sFileName);

			return ArtManager.RequestFramedRawImage(sFileName, sArtworkUrl, pAvatarView.m_pAvatarImage, pItemData.DisplayAssetRectDataGrid, pItemData.TextureSizeType, true, () => 
			{
				// The callback can run after the tile is destroyed; Unity's overloaded null check
				// then skips both the flag reset and pOnDone.
				if (pAvatarView != null && pAvatarView.m_pAnimator != null)
				{
					pAvatarView.m_pAnimator.SetBool("Loading", false);

					if (pOnDone != null)
					{
						pOnDone();
					}
				}
			});
		}

		/// <summary>
		/// A non-generic subclass of UnityEvent&lt;AvatarView&gt;, the form Unity needs to
		/// serialize the event field.
		/// </summary>
		public class OpenAvatarEvent : UnityEngine.Events.UnityEvent<AvatarView>
		{
			public OpenAvatarEvent() : base() { }
		}
	}
}
