/*
 * Holds the list of moves produced by a collapse; null until it is assigned.
 */
using Lorrorio;
using System.Collections.Generic;
using UnityEngine;

namespace MTGPQ.Model
{
	public class CollapseResult
	{
		private List<Move> _moves;

		public List<Move> Moves
		{
			get { return _moves; }
			set { _moves = value; }
		}
	}
}
