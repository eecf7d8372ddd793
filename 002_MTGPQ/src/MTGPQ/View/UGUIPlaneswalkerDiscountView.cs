/*
 * Shows a price with an optional original price, old price, sale percentage and sale banner, plus
 * an icon for the discount source. SetOldPrice switches between the plain price text and the sale
 * texts, depending on whether a positive old price is given. SetDiscountSource hides or shows the
 * icon area and passes the first discount item's path and name to SetDiscountIcon, which requests
 * the sprite from ArtManager.
 */
using System.Collections.Generic;

using Solmevio.Utils;

using TMPro;
using UnityEngine;
using UnityEngine.UI;


using Lorrorio.Localization;

using MTGPQ.Utilities;

namespace MTGPQ.View
{
    public class UGUIPlaneswalkerDiscountView : AutoReferenceMonoBehaviour
    {
		#region Methods

		public void SetOldPrice(int iValue, float? fPercent = null)
		{
			bool bIsOldPriceSet;

			bool bIsSaleActive = false;

			// An old price of zero or less counts as no discount and hides every sale text.
			if (iValue > 0)
			{
				bIsOldPriceSet = true;

				if (m_textOldPrice != null)
				{
					m_textOldPrice.text = string.Format("{0}", iValue);
				}

				if (fPercent != null)
				{
					bIsSaleActive = true;

					if (m_textSalePercentage != null)
					{
						// A percent of 0.25 is formatted as "25%" and inserted into the localized
						// sale string.
						m_textSalePercentage.text = string.Format(Localization.GetString("Planeswalker_Sale_Off"), ((float)fPercent).ToString("0%"));
					}
				}

				if (m_textOriginalPrice != null)
				{
					// Copies whatever _priceText already shows, so the price must be set before
					// this call.
					m_textOriginalPrice.text = _priceText.text;
				}
			}
			else
			{
				bIsOldPriceSet = false;
			}


			// The plain price is hidden only when an original-price text exists to replace it.
			if (m_textOriginalPrice != null)
			{
				m_textOriginalPrice.gameObject.SetActive(bIsOldPriceSet);
				_priceText.gameObject.SetActive(!bIsOldPriceSet);
			}

			if (m_textOldPrice != null)
			{
				m_textOldPrice.gameObject.SetActive(bIsOldPriceSet);
			}

			if (m_textSalePercentage != null)
			{
				m_textSalePercentage.gameObject.SetActive(bIsOldPriceSet);
			}

			if (m_pSaleBanner != null)
			{
				// The banner needs both a positive old price and a percent.
				m_pSaleBanner.gameObject.SetActive(bIsOldPriceSet && bIsSaleActive);
			}
		}

		public void SetDiscountSource(List<GameUtility.DiscountItem> lDiscountSource)
		{
			if (lDiscountSource == null || lDiscountSource.Count == 0)
			{
				if (m_pContentIcon != null)
				{
					m_pContentIcon.gameObject.SetActive(false);
				}
			}
			else
			{
				if (m_pContentIcon != null)
				{
					m_pContentIcon.gameObject.SetActive(true);
				}

				// Only the first discount item supplies the icon.
				var discountItem = lDiscountSource[0];
				SetDiscountIcon(discountItem.GetIconPath(), discountItem.GetIconName());
			}
		}

		public void SetDiscountIcon(string sPath, string sName)
		{
			if (m_imageIcon != null)
			{
				// A missing path or name leaves the current icon unchanged.
				if (!string.IsNullOrEmpty(sName) && !string.IsNullOrEmpty(sPath))
				{
					string spritePath = $"{sPath}/{sName}";

					ArtManager.RequestRawImageSprite(sName, m_imageIcon, spritePath, m_imageIcon.color);
				}
			}
		}

		#endregion


		#region Properties

		[IgnoreAutoReference, SerializeField]
		private TextMeshProUGUI _priceText;

		[SerializeField]
		private TextMeshProUGUI m_textOriginalPrice;
		[SerializeField]
		private TextMeshProUGUI m_textOldPrice;
		[SerializeField]
		private TextMeshProUGUI m_textSalePercentage;

		[SerializeField]
		private GameObject m_pSaleBanner;

		[Header("Icon")]
		[SerializeField]
		private GameObject m_pContentIcon;
		[SerializeField]
		private RawImage m_imageIcon;

		#endregion
	}
}
