/*
 * Wraps a node entity's fighting data and eligibility components and adds mutable per-node state:
 * the assigned planeswalker and deck, fights used, refills and the last refill time. Static limits
 * such as the maximum, refill count and refill time come from the data component, and FightLeft
 * combines them with the mutable counters.
 */
using MTGPQ.Data;

namespace MTGPQ.Model
{
	public class FightingNode
	{
		private Entity _entity;
		private FightingNodeData _data;
		private ElligibilityData _eligibility;
		private Planeswalker _assignedPlaneswalker;
		private Deck _assignedDeck;
		private long _lastRefillTimestamp = 0;
		/// <summary>
		/// Starts at zero, so a new node reports its full maximum as fights left.
		/// </summary>
		private int _fightUsed = 0;
		private int _refilled;

		public FightingNode ( Entity entity)
		{
			_entity = entity;
			_data = entity.GetComponent<FightingNodeData>();
			// Eligibility is read from the same entity and handed out unchanged by the Eligibility
			// property.
			_eligibility = _entity.GetComponent<ElligibilityData>();
		}

		public Entity Entity
		{
			get
			{
				return _entity;
			}
		}

		public Planeswalker AssignedPlaneswalker
		{
			get
			{
				return _assignedPlaneswalker;
			}
			set
			{
				_assignedPlaneswalker = value;
			}
		}

		public Deck AssignedDeck
		{
			get
			{
				return _assignedDeck;
			}
			set
			{
				_assignedDeck = value;
			}
		}

		public long LastRefillTimestamp
		{
			get
			{
				return _lastRefillTimestamp;
			}
			set
			{
				_lastRefillTimestamp = value;
			}
		}

		public int Refilled
		{
			get
			{
				return _refilled;
			}
			set
			{
				_refilled = value;
			}
		}

		public int RefillCount
		{
			get
			{
				return _data.RefillCount;
			}
		}

		public int NodeRefillTime
		{
			get
			{
				return _data.RefillTime;
			}
		}

		public bool NeverShowTimer
		{
			get
			{
				return _data.NeverShowTimer;
			}
		}

		public string Id
		{
			get { return _entity.Id; }
		}

		public int FightMax
		{
			get
			{
				return _data.MaxFightingPoints;
			}
		}

		public int FightLeft
		{
			get
			{
				// Uses the same formula as a chapter: a maximum of 4, 4 used and 2 refilled leaves
				// 2; the result is not clamped to the maximum.
				return _data.MaxFightingPoints - _fightUsed + _refilled;
			}
		}

		public ElligibilityData Eligibility
		{
			get
			{
				return _eligibility;
			}
		}

		public int FightUsed
		{
			get
			{
				return _fightUsed;
			}
			set
			{
				_fightUsed = value;
			}
		}

		
		public bool AllowChangePlaneswalker
		{
			get
			{
				return _data.AllowChangePlaneswalker;
			}
		}
	}
}
