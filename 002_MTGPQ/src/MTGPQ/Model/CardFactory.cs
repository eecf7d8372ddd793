using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Lorrorio.Core;
using MTGPQ.Data;
using MTGPQ.Controller;
using MTGPQ.Effects;
namespace MTGPQ.Model
{
	public class CardFactory : SingletonBehaviour<CardFactory>
	{
		public static Card CreateCard(string sCardId, PlayerController pController)
		{
			Entity pEntity = ApplicationContextProxy.StaticDatabaseLocator.Get<ICardDatabase>().GetCard(sCardId);
			if (pEntity == null)
			{
				Debug.LogError("[CardFactory] No card " + sCardId);
				return null;
			}
			Card pCard = CreateCard(pEntity, true);
			pCard.Controller = pController;
			pCard.Owner = pController;
			pCard.OriginalOwner = pController;
			UserProfile pProfile = ApplicationContextProxy.UserProfile;
			if (pProfile != null && pController.IsHumanPlayer())
			{
				// The player's settings say which kinds of its cards cast themselves
				pCard.Castable.AutoCastEnabled = pCard.IsCreature ? pProfile.AutoCastCreature : pCard.IsSupport ? pProfile.AutoCastSupports : pProfile.AutoCastSpells;
			}
			return pCard;
		}

		public static Card CreateCard(Entity pEntity, bool bInBattle)
		{
			CardData pData = pEntity.GetComponent<CardData>();
			if (pData == null)
			{
				return null;
			}
			GameObject go = new GameObject(pData.Id);
			Card pCard = go.AddComponent<Card>();
			pCard.Initialize(pData);
			go.AddComponent<Stats>().Data = pEntity.GetComponent<StatsData>();
			go.AddComponent<Mana>().Data = pEntity.GetComponent<ManaData>();
			go.AddComponent<EffectController>();
			if (pCard.IsCreature)
			{
				go.AddComponent<Creature>();
			}
			else if (pCard.HasType(CardType.Support) || pCard.HasType(CardType.Artifact) || pCard.HasType(CardType.Enchantment))
			{
				go.AddComponent<Support>();
			}
			go.AddComponent<Castable>();
			if (bInBattle && pEntity.Components != null)
			{
				for (int i = 0; i < pEntity.Components.Count; i++)
				{
					AbilityData pAbilityData = ComponentManager.Instance.GetComponent(pEntity.Components[i]) as AbilityData;
					if (pAbilityData != null)
					{
						go.AddComponent<Ability>().Data = pAbilityData;
					}
				}
			}
			return pCard;
		}

		// A card to show outside a battle (boosters, collection): no abilities, no controller
		public Card CreateCardUI(string sCardId)
		{
			return CreateCard(sCardId, false);
		}

		public Card CreateCard(string sCardId, bool bInBattle)
		{
			Entity pEntity = ApplicationContextProxy.StaticDatabaseLocator.Get<ICardDatabase>().GetCard(sCardId);
			return pEntity != null ? CreateCard(pEntity, bInBattle) : null;
		}

		public CardData GetCardData(string sCardId)
		{
			Entity pEntity = ApplicationContextProxy.StaticDatabaseLocator.Get<ICardDatabase>().GetCard(sCardId);
			return pEntity != null ? pEntity.GetComponent<CardData>() : null;
		}
	}
}
