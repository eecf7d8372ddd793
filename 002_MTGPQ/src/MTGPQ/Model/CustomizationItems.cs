/*
 * Wraps profile customization entities so they can be filtered for display, holding each one's
 * data component and an unlocked flag. CustomizationItems.AddEntity wraps each new entity once,
 * keyed by entity id. UpdateUnlockedState sets every item's flag by checking its objective
 * conditions against a user profile. GetItems returns a filtered copy of the items. The unlocked
 * flags only reflect the most recent UpdateUnlockedState call, so run it before filtering by
 * unlocked state.
 */
using System.Collections.Generic;
using System;
using System.Text;
using MTGPQ.Data;
using MTGPQ.Utilities;
using Lorrorio.Localization;

namespace MTGPQ.Model
{
	public class CustomizationItem
	{
		private Entity m_pEntity = null;
		private ProfileCustomizationItemData m_pData = null;
		/// <summary>
		/// Stays false until SetUnlocked is called, which CustomizationItems.UpdateUnlockedState
		/// does for every stored item.
		/// </summary>
		private bool m_bUnlocked = false;

		public CustomizationItem(Entity pEntity)
		{
			m_pEntity = pEntity;
			// All of the data getters below read through m_pData, so the entity must carry this
			// component.
			m_pData = pEntity.GetComponent<ProfileCustomizationItemData>();
		}

		public string GetEntityId()
		{
			return m_pEntity.Id;
		}

		public string GetId()
		{
			return m_pData.Id;
		}

		public ProfileCustomizationItemData GetData()
		{
			return m_pData;
		}

		public ProfileCustomizationItemType GetItemType()
		{
			return m_pData.ItemType;
		}

		public bool IsUnlocked()
		{
			return m_bUnlocked;
		}

		/// <summary>
		/// True if any ProfileSegment condition has "VIP" as its first entity id. Only index 0 is
		/// read, so each such condition needs at least one id.
		/// </summary>
		public bool IsVIP()
		{
			foreach (ObjectiveCondition pCondition in m_pData.Conditions)
			{
				if (pCondition.ObjectiveType == ObjectiveType.ProfileSegment)
				{
					if (pCondition.EntityIds[0] == "VIP")
					{
						return true;
					}
				}
			}

			return false;
		}

		public void SetUnlocked(bool bUnlocked)
		{
			m_bUnlocked = bUnlocked;
		}

		public SeriesType GetDisplayAssetSetType()
		{
			// Enum.Parse throws if DisplayAssetSet is not a SeriesType name, with case-sensitive
			// matching.
			return (SeriesType)Enum.Parse(typeof(SeriesType), m_pData.DisplayAssetSet);
		}

		public string GetDisplayAssetSet()
		{
			return m_pData.DisplayAssetSet;
		}

		public string GetDisplayAssetName()
		{
			return m_pData.DisplayAssetName;
		}

		public RectData GetDisplayAssetRectDataGrid()
		{
			return m_pData.DisplayAssetRectDataGrid;
		}

		public RectData GetDisplayAssetRectDataTall()
		{
			return m_pData.DisplayAssetRectDataTall;
		}

		/// <summary>
		/// Returns the first ProfileInventory condition whose first id resolves in the card
		/// database. Ids that do not resolve are skipped, and the result is null if none resolve.
		/// </summary>
		public Entity GetCard(ICardDatabase pICardDB)
		{
			foreach (ObjectiveCondition pCondition in m_pData.Conditions)
			{
				if (pCondition.ObjectiveType == ObjectiveType.ProfileInventory)
				{
					string strCardId = pCondition.EntityIds[0];
					Entity pEntity = pICardDB.GetCard(strCardId);

					if (pEntity != null)
					{
						return pEntity;
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Works like GetCard but resolves ids against the planeswalker database.
		/// </summary>
		public Entity GetPlaneswalker(IPlaneswalkerDatabase pIPlaneswalkerDB)
		{
			foreach (ObjectiveCondition pCondition in m_pData.Conditions)
			{
				if (pCondition.ObjectiveType == ObjectiveType.ProfileInventory)
				{
					string strCardId = pCondition.EntityIds[0];
					Entity pEntity = pIPlaneswalkerDB.GetPlaneswalker(strCardId);

					if (pEntity != null)
					{
						return pEntity;
					}
				}
			}

			return null;
		}

		public string GetDisplayTitleLocalizedName()
		{
			return Localization.GetString(m_pData.DisplayTitleKeyName);
		}

		public string GetDisplayTitleLocalizedDesc()
		{
			return Localization.GetString(m_pData.DisplayTitleKeyDesc);
		}

		public List<ObjectiveCondition> GetConditions()
		{
			return m_pData.Conditions;
		}
	}

	public class CustomizationItems
	{
		private readonly List<CustomizationItem> m_lItems = new List<CustomizationItem>();
		private readonly List<CustomizationItem> m_pCustomizationItems = new List<CustomizationItem>();

		public CustomizationItems()
		{
		}

		public void AddEntity(Entity pEntity)
		{
			if (pEntity != null)
			{
				// A linear search by entity id, so adding the same entity again keeps the existing
				// wrapper and its unlocked flag.
				CustomizationItem item = m_lItems.Find(obj => obj.GetEntityId() == pEntity.Id);

				if (item == null)
				{
					item = new CustomizationItem(pEntity);

					m_lItems.Add(item);
					m_pCustomizationItems.Add(item);
				}
			}
		}

		public void UpdateUnlockedState(UserProfile pUserProfile)
		{
			for (int i = m_pCustomizationItems.Count - 1; i >= 0; i--)
			{
				CustomizationItem item = m_pCustomizationItems[i];
				List<ObjectiveCondition> list = item.GetConditions();
				bool bUnlocked = GameUtility.IsPlayerObjectiveUnlocked(pUserProfile, list);

				item.SetUnlocked(bUnlocked);
			}
		}


		public List<CustomizationItem> GetItems(ProfileCustomizationItemType? eTypeFilter = null, bool? bUnlockedFilter = null)
		{
			// Filters a copy, so the stored list is not changed. A null filter skips that
			// criterion.
			List<CustomizationItem> list = new List<CustomizationItem>(m_lItems);
			ICardDatabase pCardDatabase = ApplicationContextProxy.StaticDatabaseLocator.Get<ICardDatabase>();

			// Walks backwards so that RemoveAt does not shift the items still to be visited.
			for (int i = list.Count - 1; i >= 0; i--)
			{
				CustomizationItem item = list[i];
				bool bRemove = false;

				if (!bRemove && eTypeFilter != null && item.GetItemType() != eTypeFilter.Value)
				{
					bRemove = true;
				}

				if (!bRemove && bUnlockedFilter != null && bUnlockedFilter.Value != item.IsUnlocked())
				{
					bRemove = true;
				}

				// An item that passes both filters is still dropped if it links to a card whose
				// InternalStatus is Unused. For example, an unlocked item of the requested type
				// whose card is Unused is removed.
				if (!bRemove)
				{
					Entity pCardEntity = item.GetCard(pCardDatabase);
					if (pCardEntity != null)
					{
						CardData pCardData = pCardEntity.GetComponent<CardData>();
						if (pCardData.InternalStatus == CardInternalStatus.Unused)
						{
							bRemove = true;
						}
					}
				}

				if (bRemove)
				{
					list.RemoveAt(i);
				}
			}

			return list;
		}
	}
}
