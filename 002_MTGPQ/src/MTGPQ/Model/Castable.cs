/*
 * Decides whether a card can be cast now, by the player or automatically, from the land plays
 * left, its mana and the player's phase. Awake caches the sibling Card and Mana components and
 * turns auto-cast on, so these checks need Awake to have run.
 */
using Lorrorio.Core;
using UnityEngine;
using Lorrorio;
using MTGPQ.Controller;
using MTGPQ.Data;

namespace MTGPQ.Model
{
	public class Castable : CoreMonoBehaviour
	{
		private Card _card;
		private Mana _mana;
		private bool _autoCast;
		private bool _hasValidTarget;

		public bool IsReadyToCast
		{
			get
			{
				// Lands also need at least one land play left for the player.
				if (_card.IsLand
					&& _card.Controller.Player.LandsRemaining <= 0)
				{
					return false;
				}

				// With the mana pool enabled, the controller must be able to pay the cost;
				// otherwise the card's own Mana must have its converted cost filled, and a card
				// without Mana skips this check.
				if (Constants.kUseManaPool)
				{
					if (!_card.Controller.ManaController.CanAfford(_mana.Cost))
					{
						return false;
					}
				}
				else if (null != _mana && !_mana.IsConvertedCastingCostFull())
				{
					return false;
				}

				return true;
			}
		}

		public bool IsCastable
		{
			get
			{
				if (!IsReadyToCast)
				{
					return false;
				}

				Phase phase = _card.Controller.Player.Phase;
				if (phase != Phase.Main)
				{
					return false;
				}

				return true;
			}
		}

		public bool IsAutoCastable
		{
			get
			{
				if (!_autoCast)
				{
					return false;
				}

				if (!IsReadyToCast)
				{
					return false;
				}

				// Lands never auto-cast, and unlike IsCastable no Main phase check is made here.
				if (_card.IsLand)
				{
					return false;
				}

				return true;
			}
		}

		public bool AutoCastEnabled
		{
			get { return _autoCast; }
			set { _autoCast = value; }
		}

		public int GetManaAmount(ManaColor color)
		{
			// Reads the amount of the given color from the mana the card has gathered so far.
			return Mana.GetManaAmount(_mana.Accumulated, color);
		}

		public bool HasValidTarget
		{
			get { return _hasValidTarget; }
			set { _hasValidTarget = value; }
		}

		private void Awake()
		{
			_card = GetComponent<Card>();
			_mana = GetComponent<Mana>();
			_autoCast = true;
		}

	}
}
