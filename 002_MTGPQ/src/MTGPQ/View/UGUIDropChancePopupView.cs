/*
 * Shows a shop product's drop chances per rarity, one page per distinct booster data id, with page
 * dots and wraparound paging. SetProduct splits the product's boosters. A hidden single-card
 * booster becomes a bonus line keyed by its lowest rarity, while other boosters are grouped by id
 * with their card counts summed. Each group's chances are then computed for its card count times
 * the product amount. SetBonusCards, SetTotalPages and SetPageIndex(0) refresh the UI. SetProduct
 * must run before paging, because SetPageIndex and the page buttons read m_vPages.
 */
using Lorrorio.Localization;
using MTGPQ.Data;
using MTGPQ.Events;
using MTGPQ.Model;
using MTGPQ.Utilities;
using Solmevio.Utils;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace MTGPQ.View
{
	public class UGUIDropChancePopupView : AutoReferenceMonoBehaviour
	{
		#region Svr Fields

		[Header("Product")]
		[SerializeField]
		private TextMeshProUGUI m_textTitle = default;

		[Header("Rarity")]
		[ContextMenuItem("UpdateRarityView", "UpdateRarityView")]
		[SerializeField]
		private UGUIDropChanceRarityView m_pRaritySample = default;
		[Tooltip("To generate, Left-click the m_pRaritySample field in Inspector and select UpdateRarityView")]
		[IgnoreAutoReference]
		[SerializeField]
		private List<UGUIDropChanceRarityView> m_lRarityView;

		[Header("Bonus")]
		[SerializeField]
		private GameObject m_pBonusCard = default;
		[SerializeField]
		private GameObject m_pPagesContent = default;
		[SerializeField]
		private Image m_imagePageSample = default;
		[SerializeField]
		private TextMeshProUGUI m_textBonusCard= default;

		[Header("Events")]
		[IgnoreAutoReference]
		[SerializeField]
		private DropChancePopupEventDispatcher m_pEventDispatcher = default;

		#endregion

		#region Svar Fields

		private DropChancePageData[] m_vPages;
		private Image[] m_vPagesSpawned;
		private int m_iCurrentPage;

		#endregion

		#region Private Classes

		/// <summary>
		/// One page: the summed card count of boosters sharing a data id, that id's data, and its
		/// rarity-to-chance map.
		/// </summary>
		private class DropChancePageData
		{
			public int m_iCardCount;
			public BoosterProductData m_pData;
			public Dictionary<Rarity, float> m_dResult;
		}

		#endregion

		#region Set

		public void SetProduct(Product pProduct, int iProductAmount)
		{
			if (m_textTitle != null)
			{
				string sProductName = pProduct.LocalizedName;
				
				// An amount above 1 is appended to the name, for example amount 3 gives "Name x3".
				if (iProductAmount > 1)
				{
					sProductName += " x" + iProductAmount;
				}

				m_textTitle.text = sProductName;
			}

			Dictionary<string, DropChancePageData> dPages = new Dictionary<string, DropChancePageData>();
			Dictionary<Rarity, int> dBonusCards = new Dictionary<Rarity, int>();

			List<BoosterProduct> lBoosterProducts = pProduct.GetBoosterProducts();
			foreach (BoosterProduct pBoosterProduct in lBoosterProducts)
			{
				BoosterProductData pProductData = pBoosterProduct.Data;
				
				if (pProductData.HideBoosterInCount)
				{
					// Bonus label
					if (pProductData.NbCards == 1)
					{
						// Chances for one card; the loop below keeps the smallest rarity key found
						// in them.
						Dictionary<Rarity, float> dDropChanceForPack = GameUtility.CalculateDropChance(pProductData, 1);
						Rarity eRarity = Rarity.Masterpiece;
						foreach (KeyValuePair<Rarity, float> pDropChance in dDropChanceForPack)
						{
							if (pDropChance.Key < eRarity)
							{
								// Supposing this Enum is descendent order
								eRarity = pDropChance.Key;
							}
						}
						
						int iCurrentCount;
						// TryGetValue leaves the count at 0 for a new rarity, so counts add up:
						// two hidden one-card boosters of the same rarity with amount 2 give 1*2 +
						// 1*2 = 4.
						dBonusCards.TryGetValue(eRarity, out iCurrentCount);

						iCurrentCount += pProductData.NbCards * iProductAmount;

						dBonusCards[eRarity] = iCurrentCount;
					}
					else
					{
						Debug.LogWarning("A hidden booster contains more than 1 card in pack! We cant consider this nor as normal booster nor as bonus.");
					}
				}
				else
				{
					DropChancePageData pData;	// Bundle all pack with same Id
					if (dPages.TryGetValue(pProductData.Id, out pData))
					{
					}
					else
					{
						pData = new DropChancePageData();
						pData.m_pData = pProductData;
					}
					// Writing back matters only for a new entry; an existing one is already the
					// same object.
					dPages[pProductData.Id] = pData;
					pData.m_iCardCount += pBoosterProduct.GetNbCards();
				}
			}

			m_vPages = new DropChancePageData[dPages.Count];
			int i = 0;
			foreach (KeyValuePair<string, DropChancePageData> pBoosterKeyValuePair in dPages)
			{
				DropChancePageData pData = pBoosterKeyValuePair.Value;
				m_vPages[i++] = pData;
				// Example: two boosters with the same id and 5 cards each give a count of 10, so
				// amount 3 computes chances for 30 cards.
				int iTotalToOpen = iProductAmount * pData.m_iCardCount;
				pData.m_dResult = GameUtility.CalculateDropChance(pData.m_pData, iTotalToOpen);
			}

			SetBonusCards(dBonusCards);

			SetTotalPages(m_vPages.Length);
			SetPageIndex(0);
		}

		protected void SetBonusCards(Dictionary<Rarity, int> dBonusCards)
		{
			if (m_pBonusCard != null)
			{
				if (dBonusCards.Count > 0)
				{
					m_pBonusCard.SetActive(true);
				}
				else
				{
					m_pBonusCard.SetActive(false);
				}
			}

			// The text uses only the first rarity the enumerator returns, formatted with its count
			// and the localized "Card_Rarity_" name.
			if (m_textBonusCard != null && dBonusCards.Count > 0)
			{
				string sBonusText = Localization.GetString("Shop_DropChance_BonusRare");
				
				Dictionary<Rarity, int>.Enumerator it = dBonusCards.GetEnumerator();
				it.MoveNext();
				string sRarityText = Localization.GetString("Card_Rarity_" + it.Current.Key);
				
				m_textBonusCard.text = string.Format(sBonusText, it.Current.Value, sRarityText);
			}
		}

		protected void SetTotalPages(int iTotalPages)
		{
			if (m_pPagesContent != null)
			{
				// Page dots are shown only when there is more than one page.
				if (iTotalPages > 1)
				{
					m_pPagesContent.SetActive(true);
				}
				else
				{
					m_pPagesContent.SetActive(false);
				}
			}

			// Dots from an earlier SetProduct are destroyed before new ones are built, so they do
			// not pile up.
			if (m_vPagesSpawned != null)
			{
				foreach (Image m_pPage in m_vPagesSpawned)
				{
					if (m_pPage != null)
					{
						Destroy(m_pPage.gameObject);
					}
				}
				m_vPagesSpawned = null;
			}

			if (iTotalPages > 1)
			{
				m_vPagesSpawned = new Image[iTotalPages];
				if (m_imagePageSample != null)
				{
					// The sample stays hidden as a template; clones are inserted from its sibling
					// index onward, so they appear in page order where the sample sits.
					m_imagePageSample.gameObject.SetActive(false);
					int iSamleSiblingIndex = m_imagePageSample.transform.GetSiblingIndex();
					Transform pContent = m_imagePageSample.transform.parent;
					
					for (int i = 0; i < iTotalPages; i++)
					{
						Image pSpawnPage = Instantiate(m_imagePageSample);
						Transform pTransform = pSpawnPage.transform;
						pTransform.SetParent(pContent);
						pTransform.SetSiblingIndex(iSamleSiblingIndex + i);
						pTransform.localPosition = Vector3.zero;
						pTransform.localScale = Vector3.one;
						pSpawnPage.gameObject.SetActive(true);

						m_vPagesSpawned[i] = pSpawnPage;
					}
				}
			}
		}

		public void SetPageIndex(int iIndex)
		{
			if (m_vPages == null)
			{
				Debug.LogError("Null m_vPages, failed to init? Can not set page without pages.");
				return;
			}

			m_iCurrentPage = iIndex;
			DropChancePageData pData = m_vPages[iIndex];
			Dictionary<Rarity, float> dResult = pData.m_dResult;

			// Every rarity view stays visible; a rarity missing from the result shows 0%.
			foreach (UGUIDropChanceRarityView pRarityView in m_lRarityView)
			{
				if (pRarityView != null)
				{
					float fPercentage;
					if (dResult.TryGetValue(pRarityView.GetRarity(), out fPercentage))
					{
						pRarityView.SetPercentage(fPercentage);
						pRarityView.gameObject.SetActive(true);
					}
					else
					{
						pRarityView.SetPercentage(0f);
						pRarityView.gameObject.SetActive(true);
					}
				}
			}

			if (m_vPagesSpawned != null)
			{
				for (int i = 0; i < m_vPagesSpawned.Length; i++)
				{
					Image pPage = m_vPagesSpawned[i];
					float fAlpha;
					// The current page's dot is fully opaque and the others are at half alpha.
					if (i == iIndex)
					{
						fAlpha = 1f;
					}
					else
					{
						fAlpha = 0.5f;
					}

					Color pColor = pPage.color;
					pColor.a = fAlpha;
					pPage.color = pColor;
				}
			}
		}

		#endregion

		#region UI

		public void OnClickNextPage()
		{
			int iIndex = m_iCurrentPage + 1;
			// Wraps around: with 3 pages, Next from index 2 goes to 0, and Previous from 0 goes to
			// 2.
			if (iIndex >= m_vPages.Length)
			{
				iIndex = 0;
			}

			SetPageIndex(iIndex);
		}

		public void OnClickPreviousPage()
		{
			int iIndex = m_iCurrentPage - 1;
			if (iIndex < 0)
			{
				iIndex = m_vPages.Length - 1;
			}

			SetPageIndex(iIndex);
		}

		public void ClosePopup()
		{
			m_pEventDispatcher.TriggerEvent(DropChancePopupEvents.Close);
		}

		#endregion

		#region Editor

		private void UpdateRarityView()
		{
		}

		#endregion
	}
}
