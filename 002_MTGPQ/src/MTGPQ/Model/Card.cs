using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using Lorrorio.Core;
using MTGPQ.Abilities;
using MTGPQ.Data;
using MTGPQ.Controller;
using MTGPQ.Effects;
using MTGPQ.Selectors;
namespace MTGPQ.Model
{
	public class Card : CoreMonoBehaviour, ISortableTarget
	{
		private static int s_iNextId = 0;

		private string m_sId;
		private CardData m_pData;
		private Mana m_pMana;
		private EffectController m_pEffectController;
		private PlayerController m_pController;
		private PlayerController m_pOwner;
		private PlayerController m_pOriginalOwner;
		private LocationType m_eLocation = LocationType.None;
		private LocationType m_ePreviousLocation = LocationType.None;
		private CardStack m_pCardStack;
		private CardStack m_pPreviousCardStack;
		private int m_iPreviousCardStackIndex = -1;
		private bool m_bIsCopy;
		private int m_iSelectedAbilityIndex = -1;
		private readonly List<EffectBase> m_lEffects = new List<EffectBase>();
		private readonly List<CardSubType> m_lExtraSubTypes = new List<CardSubType>();
		private readonly UnityEvent m_pOnDiscard = new UnityEvent();

		#region Identity

		public void Initialize(CardData pData)
		{
			m_pData = pData;
			m_sId = pData.Id + "#" + (++s_iNextId);
			gameObject.name = pData.Id;
		}

		public string Id { get { return m_sId; } }

		// Each fight numbers its cards from the start, so that a replay names the same cards
		public static void ResetIds()
		{
			s_iNextId = 0;
		}

		// The card of the fight with that instance id (recorded inputs name cards by it)
		public static Card GetCardById(string sId)
		{
			Card[] vCards = FindObjectsOfType<Card>();
			for (int i = 0; i < vCards.Length; i++)
			{
				if (vCards[i].Id == sId)
				{
					return vCards[i];
				}
			}
			return null;
		}

		public string StaticID { get { return m_pData != null ? m_pData.Id : null; } }

		public CardData Data { get { return m_pData; } }

		public bool IsCopy { get { return m_bIsCopy; } set { m_bIsCopy = value; } }

		public Mana Mana
		{
			get
			{
				if (m_pMana == null)
				{
					m_pMana = GetComponent<Mana>();
				}
				return m_pMana;
			}
		}

		public Castable Castable { get { return GetComponent<Castable>(); } }

		public EffectController GetEffectController()
		{
			if (m_pEffectController == null)
			{
				m_pEffectController = GetComponent<EffectController>();
			}
			return m_pEffectController;
		}

		#endregion

		#region Players and zones

		public PlayerController Controller { get { return m_pController; } set { m_pController = value; } }

		public PlayerController Owner { get { return m_pOwner; } set { m_pOwner = value; } }

		public PlayerController OriginalOwner { get { return m_pOriginalOwner; } set { m_pOriginalOwner = value; } }

		public LocationType Location { get { return m_eLocation; } set { m_eLocation = value; } }

		public LocationType PreviousLocation { get { return m_ePreviousLocation; } set { m_ePreviousLocation = value; } }

		public CardStack CardStack { get { return m_pCardStack; } set { m_pCardStack = value; } }

		public CardStack PreviousCardStack { get { return m_pPreviousCardStack; } set { m_pPreviousCardStack = value; } }

		public int PreviousCardStackIndex { get { return m_iPreviousCardStackIndex; } set { m_iPreviousCardStackIndex = value; } }

		public int GetIndexInStack()
		{
			return m_pCardStack != null ? m_pCardStack.GetCardIndex(this) : -1;
		}

		public UnityEvent OnDiscard { get { return m_pOnDiscard; } }

		#endregion

		#region Types

		public bool IsCreature { get { return HasType(CardType.Creature); } }

		public bool IsSupport { get { return GetComponent<Support>() != null; } }

		public bool IsLand { get { return HasType(CardType.Land); } }

		public bool IsSpell { get { return !IsCreature && !IsSupport && !IsLand; } }

		public bool IsToken { get { return GetComponent<Token>() != null; } }

		public bool IsEventCard { get { return HasEffect<EventCard>(); } }

		public bool IsDisabled { get { return HasEffect<Disabled>(); } }

		public bool HasMadness { get { return HasEffect<Madness>(); } }

		// A vanguard's ability charges (Stats): while it has some, its abilities can be used
		public bool HasAbilityCharges()
		{
			Stats pStats = GetComponent<Stats>();
			return pStats != null && pStats.GetAbilityCharges() > 0;
		}

		public bool HasCantBeDestroyed { get { return HasEvergreen(EvergreenType.CantBeDestroyed); } }

		public bool HasCantBeExiled { get { return HasEvergreen(EvergreenType.CantBeExiled); } }

		public bool HasBuried()
		{
			return HasEvergreen(EvergreenType.Buried) || HasEffect<FakeBuried>();
		}

		public bool IsReinforced()
		{
			Reinforced[] vReinforced = GetComponents<Reinforced>();
			for (int i = 0; i < vReinforced.Length; i++)
			{
				if (vReinforced[i].ReinforceCount > 0)
				{
					return true;
				}
			}
			return false;
		}

		public bool IsSaga()
		{
			return SubTypes.Contains(CardSubType.Saga);
		}

		public bool IsSplitCard()
		{
			return GetSplitCard() != null;
		}

		public SplitCard GetSplitCard()
		{
			return GetComponent<SplitCard>();
		}

		public bool HasAfterlife()
		{
			Ability[] vAbilities = GetComponents<Ability>();
			for (int i = 0; i < vAbilities.Length; i++)
			{
				if (vAbilities[i].Data.TriggerType == TriggerType.OnAfterlife)
				{
					return true;
				}
			}
			return false;
		}

		public bool IsRaidable()
		{
			Ability[] vAbilities = GetComponents<Ability>();
			for (int i = 0; i < vAbilities.Length; i++)
			{
				AbilityData pData = vAbilities[i].Data;
				if (HasRaidCondition(pData.Conditions))
				{
					return true;
				}
				for (int j = 0; pData.Actions != null && j < pData.Actions.Count; j++)
				{
					if (HasRaidCondition(pData.Actions[j].Conditions))
					{
						return true;
					}
				}
			}
			return false;
		}

		private static bool HasRaidCondition(List<ConditionData> lConditions)
		{
			return lConditions != null && lConditions.Exists(pCondition => pCondition.ConditionType == ConditionType.RaidCount);
		}

		public bool IsVanguard()
		{
			return HasEvergreen(EvergreenType.Vanguard);
		}

		public List<CardSubType> SubTypes
		{
			get
			{
				List<CardSubType> lSubTypes = new List<CardSubType>();
				if (m_pData != null && m_pData.SubTypes != null)
				{
					lSubTypes.AddRange(m_pData.SubTypes);
				}
				for (int i = 0; i < m_lExtraSubTypes.Count; i++)
				{
					if (!lSubTypes.Contains(m_lExtraSubTypes[i]))
					{
						lSubTypes.Add(m_lExtraSubTypes[i]);
					}
				}
				ExtraSubtype[] vExtra = GetComponents<ExtraSubtype>();
				for (int i = 0; i < vExtra.Length; i++)
				{
					if (!lSubTypes.Contains(vExtra[i].SubType))
					{
						lSubTypes.Add(vExtra[i].SubType);
					}
				}
				return lSubTypes;
			}
		}

		public void AddPermanentExtraSubtype(CardSubType eSubType)
		{
			if (!m_lExtraSubTypes.Contains(eSubType))
			{
				m_lExtraSubTypes.Add(eSubType);
			}
		}

		public bool HasType(CardType eType)
		{
			return m_pData != null && m_pData.Types != null && m_pData.Types.Contains(eType);
		}

		public bool ContainsAnyType(List<CardType> lTypes, bool bAll = false)
		{
			return Matches(lTypes, HasType, bAll);
		}

		public bool ContainsAnySubType(List<CardSubType> lSubTypes, bool bAll = false)
		{
			List<CardSubType> lMine = SubTypes;
			return Matches(lSubTypes, lMine.Contains, bAll);
		}

		public bool ContainsAnyTag(List<string> lTags, bool bAll = false)
		{
			return Matches(lTags, (string sTag) => m_pData.Tags != null && m_pData.Tags.Contains(sTag), bAll);
		}

		public bool ContainsAnyEvergreenType(List<EvergreenType> lEvergreens, bool bAll = false)
		{
			return Matches(lEvergreens, HasEvergreen, bAll);
		}

		public bool HasAnyEvergreens(EvergreenType eEvergreen)
		{
			return HasEvergreen(eEvergreen);
		}

		public bool HasRarity(List<Rarity> lRarities)
		{
			return m_pData != null && lRarities.Contains(m_pData.Rarity);
		}

		public bool HasAbilityTag(AbilityTagType eTag)
		{
			if (eTag == AbilityTagType.None)
			{
				return true;
			}
			Ability[] vAbilities = GetComponents<Ability>();
			for (int i = 0; i < vAbilities.Length; i++)
			{
				if ((vAbilities[i].Tags & eTag) != 0)
				{
					return true;
				}
			}
			return eTag == AbilityTagType.NoType && vAbilities.Length == 0;
		}

		private static bool Matches<T>(List<T> lValues, Func<T, bool> funcHas, bool bAll)
		{
			if (lValues == null || lValues.Count == 0)
			{
				return false;
			}
			for (int i = 0; i < lValues.Count; i++)
			{
				bool bHas = funcHas(lValues[i]);
				if (bAll && !bHas)
				{
					return false;
				}
				if (!bAll && bHas)
				{
					return true;
				}
			}
			return bAll;
		}

		#endregion

		#region Effects

		public void OnAddEffect(EffectBase pEffect)
		{
			if (!m_lEffects.Contains(pEffect))
			{
				m_lEffects.Add(pEffect);
			}
		}

		public void OnRemoveEffect(EffectBase pEffect)
		{
			m_lEffects.Remove(pEffect);
		}

		public bool HasEffect<T>() where T : Component
		{
			return GetComponent<T>() != null;
		}

		public bool HasEffect(Type pType)
		{
			return pType != null && GetComponent(pType) != null;
		}

		public EffectBase GetEffect(Type pType)
		{
			return pType != null ? GetComponent(pType) as EffectBase : null;
		}

		public T GetEffect<T>() where T : EffectBase
		{
			return GetComponent<T>();
		}

		public bool HasEvergreen(EvergreenType eEvergreen)
		{
			for (int i = 0; i < m_lEffects.Count; i++)
			{
				IEvergreenBase pEvergreen = m_lEffects[i] as IEvergreenBase;
				if (pEvergreen != null && !pEvergreen.IsBeingRemoved && pEvergreen.EvergreenType == eEvergreen)
				{
					Type pLose = EffectUtility.GetLoseTypeFromEvergreen(eEvergreen);
					return pLose == null || GetComponent(pLose) == null;
				}
			}
			return false;
		}

		public T GetActiveReplacementTrigger<T>() where T : Component
		{
			if (IsDisabled)
			{
				return null;
			}
			return GetComponent<T>();
		}

		#endregion

		#region Filters

		public bool SatisfiesFilter(FilterData pFilter, AbilityEventData pAbilityEventData)
		{
			PlayerController pSourceController = pAbilityEventData != null ? pAbilityEventData.SourceController : m_pController;
			return AbilityUtils.CheckCard(this, pFilter, pSourceController, pAbilityEventData);
		}

		public bool SatisfiesFilter(string sCardId)
		{
			return string.IsNullOrEmpty(sCardId) || sCardId == StaticID;
		}

		public bool SatisfiesFilterIgnoreCardID(string sIgnoreCardId)
		{
			return string.IsNullOrEmpty(sIgnoreCardId) || sIgnoreCardId != StaticID;
		}

		public bool SatisfiesFilter(LocationType ePreviousLocation)
		{
			return ePreviousLocation == LocationType.None || ePreviousLocation == LocationType.Any || ePreviousLocation == m_ePreviousLocation;
		}

		public bool SatisfiesFilter(CardTypeFilterData pFilter)
		{
			if (pFilter == null || pFilter.CardTypes == null || pFilter.CardTypes.Count == 0)
			{
				return true;
			}
			return Satisfies(pFilter.CardTypes, HasTypeOrCategory, pFilter.Operator);
		}

		public bool SatisfiesFilter(CardSubTypeFilterData pFilter)
		{
			if (pFilter == null || pFilter.CardSubTypes == null || pFilter.CardSubTypes.Count == 0)
			{
				return true;
			}
			List<CardSubType> lMine = SubTypes;
			return Satisfies(pFilter.CardSubTypes, lMine.Contains, pFilter.Operator);
		}

		public bool SatisfiesFilter(CardTagFilterData pFilter)
		{
			if (pFilter == null || pFilter.Tags == null || pFilter.Tags.Count == 0)
			{
				return true;
			}
			return Satisfies(pFilter.Tags, (string sTag) => m_pData.Tags != null && m_pData.Tags.Contains(sTag), pFilter.Operator);
		}

		public bool SatisfiesFilter(EvergreenTypeFilterData pFilter, HistoricFilterType eHistoric)
		{
			if (!SatisfiesFilter(eHistoric))
			{
				return false;
			}
			if (pFilter == null || pFilter.EvergreenTypes == null || pFilter.EvergreenTypes.Count == 0)
			{
				return true;
			}
			EffectController pEffects = GetEffectController();
			Func<EvergreenType, bool> funcHas = HasEvergreen;
			if (pFilter.LifeTimeType == LifeTimeType.Original && pEffects != null)
			{
				funcHas = pEffects.HasOriginalEvergreen;
			}
			return Satisfies(pFilter.GetEvergreenTypes(), funcHas, pFilter.Operator);
		}

		public bool SatisfiesFilter(HistoricFilterType eHistoric)
		{
			if (eHistoric == HistoricFilterType.DoNotFilter)
			{
				return true;
			}
			bool bHistoric = HasType(CardType.Artifact) || HasType(CardType.Legendary) || HasEvergreen(EvergreenType.Legendary) || IsSaga();
			return (eHistoric == HistoricFilterType.Historic) == bHistoric;
		}

		public bool SatisfiesFilter(BuffedFilterType eBuffed)
		{
			if (eBuffed == BuffedFilterType.DoNotFilter || eBuffed == BuffedFilterType.None)
			{
				return true;
			}
			Stats pStats = GetComponent<Stats>();
			int iPowerDelta = pStats != null ? pStats.CurrentPower - pStats.BasePower : 0;
			int iToughnessDelta = pStats != null ? pStats.CurrentToughness + pStats.DamageTaken - pStats.BaseToughness : 0;
			bool bBuffed = iPowerDelta > 0 || iToughnessDelta > 0;
			bool bNerfed = iPowerDelta < 0 || iToughnessDelta < 0;
			switch (eBuffed)
			{
			case BuffedFilterType.Buffed:
				return bBuffed;
			case BuffedFilterType.NotBuffed:
				return !bBuffed;
			case BuffedFilterType.Nerfed:
				return bNerfed;
			case BuffedFilterType.NotNerfed:
				return !bNerfed;
			}
			return true;
		}

		public bool SatisfiesFilter(CardInstanceType eInstance, Card pSourceCard)
		{
			return eInstance != CardInstanceType.This || pSourceCard == this;
		}

		private bool HasTypeOrCategory(CardType eType)
		{
			switch (eType)
			{
			case CardType.Card:
				return true;
			case CardType.Support:
				return IsSupport;
			case CardType.Spell:
				return IsSpell;
			}
			return HasType(eType);
		}

		private static bool Satisfies<T>(List<T> lValues, Func<T, bool> funcHas, BooleanOperator eOperator)
		{
			switch (eOperator)
			{
			case BooleanOperator.And:
				return Matches(lValues, funcHas, true);
			case BooleanOperator.Non:
				return !Matches(lValues, funcHas, false);
			}
			return Matches(lValues, funcHas, false);
		}

		#endregion

		#region Abilities

		public Card GetAbilityCard()
		{
			return this;
		}

		public int GetSelectedAbilityIndex()
		{
			return m_iSelectedAbilityIndex;
		}

		public void SetSelectedAbilityIndex(int iIndex)
		{
			m_iSelectedAbilityIndex = iIndex;
		}

		public int GetVariableValue(VariableCountType eVariableCountType, bool bUseBaseStats)
		{
			Creature pCreature = GetComponent<Creature>();
			if (pCreature != null)
			{
				return pCreature.GetVariableValue(eVariableCountType, bUseBaseStats);
			}
			Support pSupport = GetComponent<Support>();
			if (pSupport != null)
			{
				return pSupport.GetVariableValue(eVariableCountType, bUseBaseStats);
			}
			if (eVariableCountType == VariableCountType.ConvertedCost && Mana != null)
			{
				return bUseBaseStats ? Mana.Data.GetConvertedCastingCost() : Mana.ConvertedCastingCost;
			}
			return 0;
		}

		#endregion
	}
}
