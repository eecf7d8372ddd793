/*
 * Runtime state for a support card on a game object that also carries a Card. It caches the Card
 * and Stats siblings on Awake, tracks an active flag, and runs a countdown whose length comes from
 * the base toughness in the Stats data. ResetCountdown loads the countdown, SubtractCountdown
 * lowers it, and IsCountdownComplete reports when it has run out. GetVariableValue exposes shield
 * or converted cost for sorting.
 */
using Lorrorio.Core;

using MTGPQ.Data;
using MTGPQ.Effects;
using MTGPQ.Events;
using MTGPQ.Selectors;

using System;
using System.Linq;
using UnityEngine;
  

namespace MTGPQ.Model
{
	[RequireComponent(typeof(Card))]
	public class Support : CoreMonoBehaviour, ISortableTarget
	{
		#region Member Variables
		
		private bool _active;

		private Card _card;
		private Stats _stats;

		private int _countdown;
		#endregion

		public Support()
		{
		}
		
		#region Properties
		
		public Card Card
		{
			get
			{
				return _card;
			}
		}
		
		public bool IsActive
		{
			get
			{
				return _active;
			}
		}
		
		public Stats Stats
		{
			get
			{
				return _stats;
			}
		}
		
		public int Countdown
		{
			get
			{
				return _countdown;
			}
		}
		
		public bool HasCountdown
		{
			get
			{
				// Only a positive base toughness counts as a countdown; zero or negative toughness
				// gives false.
				if (_stats.Data.Toughness == 0)
				{
					return false;
				}
				return _stats.Data.Toughness > 0;
			}
		}
		
		public bool IsCountdownComplete
		{
			get
			{
				// True when a countdown exists and has dropped to zero or below, for example
				// toughness 3 after subtracting 3.
				return HasCountdown && !(_countdown > 0);
			}
		}
		
		public bool IsToken
		{
			get
			{
				return GetComponent<Token>() != null;
			}
		}
		
		public bool IsTreasure
		{
			get
			{
				if (_card != null && _card.SubTypes != null)
				{
					return _card.SubTypes.Contains(CardSubType.Treasure);
				}
				return false;
			}
		}
		
		public bool HasDivinityActive
		{
			get
			{
				return _card.HasEffect<Divinity>() && !_card.HasEffect<LoseDivinity>();
			}
		}

		#endregion
		#region Methods
		
		/// <summary>
		/// HasCountdown, HasDivinityActive and ResetCountdown dereference these cached components,
		/// so they depend on Awake having run first.
		/// </summary>
		private void Awake()
		{
			_card = GetComponent<Card>();
			_stats = GetComponent<Stats>();
		}
		
		public void SetActive(bool active)
		{
			_active = active;
		}
		
		public void ResetCountdown()
		{
			// Zero toughness leaves the current countdown unchanged.
			if (_stats.Data.Toughness != 0)
			{
				_countdown = _stats.Data.Toughness;
			}
		}
		
		public void SubtractCountdown(int amount)
		{
			if (amount < 0)
			{
				Debug.LogWarning("[Ability] SubtractCountdown called with a negative value");
				return;
			}
			// For example, countdown 2 with amount 5 drops to -3 and is then clamped to 0.
			_countdown -= amount;
			if (_countdown < 0)
			{
				_countdown = 0;
			}
		}

		#endregion
		#region ISortableTarget Members

		public int GetVariableValue(VariableCountType eVariableCountType, bool bUseBaseStats)
		{
			switch(eVariableCountType)
			{
			case VariableCountType.Shield:
				return Stats.SupportShield;
			case VariableCountType.ConvertedCost:
				Mana mana = GetComponent<Mana>();
				if(mana != null)
				{
					// Base stats take the cost from the mana data, otherwise the current converted
					// cost is used; a missing Mana component yields 0.
					if(bUseBaseStats == false)
						return mana.ConvertedCastingCost;
					return mana.Data.GetConvertedCastingCost();
				}
				return 0;
			default:
				Debug.LogWarning("Support does not support sort by: " + eVariableCountType);
				break;
			}

			return 0;
		}
		#endregion
	}
}
