/*
 * Holds the players, creatures, supports and cards an ability targets, plus a Direct flag. Add
 * merges groups and GetEffectControllers collects effect controllers for every member, and a
 * static counter gives each instance a sequential id for the debugger.
 */
using MTGPQ.Effects;
using MTGPQ.Controller;
using MTGPQ.Model;
using System.Diagnostics;
using System.Collections.Generic;
using MTGPQ.Utilities;

namespace MTGPQ.Abilities
{
	[DebuggerDisplay("{DebuggerDisplay}")]
	public class TargetGroup
	{
		public TargetGroup()
		{
			// Pre-increment makes the first instance's id 1, the next 2, and so on.
			m_iId = ++m_iTotalId;
		}
		
		private List<PlayerController> _players = new List<PlayerController>();

		public List<PlayerController> Players
		{
			get { return _players; }
		}

		private List<Creature> _creatures = new List<Creature>();

		public List<Creature> Creatures
		{
			get { return _creatures; }
		}

		private List<Support> _supports = new List<Support>();

		public List<Support> Supports
		{
			get { return _supports; }
		}

		private List<Card> _cards = new List<Card>();

		public List<Card> Cards
		{
			get { return _cards; }
		}

		private bool _direct = false;

		public bool Direct
		{
			get { return _direct; }
			set { _direct = value; }
		}

		/// <summary>
		/// Appends without removing duplicates, so an entity in both groups appears twice; Direct
		/// stays true once either group has it set.
		/// </summary>
		public void Add(TargetGroup targetGroup)
		{
			_players.AddRange(targetGroup._players);
			_creatures.AddRange(targetGroup._creatures);
			_supports.AddRange(targetGroup._supports);
			_cards.AddRange(targetGroup._cards);
			_direct = _direct || targetGroup._direct;
		}

		/// <summary>
		/// Direct is left unchanged.
		/// </summary>
		public void Clear()
		{
			_players.Clear();
			_creatures.Clear();
			_supports.Clear();
			_cards.Clear();
		}

		public List<EffectController> GetEffectControllers()
		{
			// The split-card step then appends to this same list.
			List<EffectController> effects = GameUtility.GetEffectControllers(_players, _creatures, _supports, _cards);
			GameUtility.AddSplitCardEffectControllers(_cards, effects);

			return effects;
		}

		public string DebuggerDisplay
		{
			get { return string.Format("id: {0}", m_iId); }
		}

		int m_iId;

		static int m_iTotalId = 0;
	}
}
