/*
 * Counts turns and rotates the current player through player ids kept in join order. Create sets
 * up the list that AddPlayer needs, and the first player added becomes current.
 */
using System;
using System.Collections.Generic;

namespace MTGPQ.Model
{
	public class Game
	{
		private int _turn;
		private List<string> _players;
		private string _player;
		
		public Game ()
		{
		}
		
		public int Turn
		{
			get
			{
				return _turn;
			}
		}
		
		public List<string> players
		{
			get
			{
				return _players;
			}
		}
		
		public string Player
		{
			get
			{
				return _player;
			}
		}
		
		
		public void AddPlayer( Player player )
		{
			if ( _players.Count <= 0 )
			{
				_player = player.Id;
			}
			
			_players.Add(player.Id);
		}
		
		public void NextTurn()
		{
			_turn++;
			
			if ( _players == null || _players.Count <= 0 )
			{
				return;
			}
			
			if ( _turn <= 1 )
			{
				_player = _players[0];
				return;
			}
			
			int idx = 0;
			for( int i = 0; i < _players.Count; i++ )
			{
				if ( _player == _players[i] )
				{
					// With players A, B and C and C current, idx becomes 3 and wraps to 0, giving
					// A; an unknown current id also leaves idx at 0.
					idx = i + 1;
					break;
				}
			}
			
			if ( idx >= _players.Count )
			{
				idx = 0;
			}
			
			_player = _players[idx];
		}


		public static Game Create()
		{
			return new Game()
			{
				_players = new List<string>(),
			};
			
		}
	}
}
