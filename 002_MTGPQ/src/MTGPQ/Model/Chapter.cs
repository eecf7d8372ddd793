/*
 * Combines an entity's chapter and fighting-point components with a progress record to report the
 * node list, the fights left and the current node. The constructor starts with a zeroed record,
 * and SetProgression replaces it with a loaded one.
 */
using System.Collections.Generic;
using MTGPQ.Data;

namespace MTGPQ.Model
{
	public class Chapter
	{
		private Entity _entity;
		private ChapterData _data;
		private FightingPointsData _pointData;
		private ChapterInfo _info;
		private long _lastRefillTimestamp = 0;
		private int _refilled;

		public Chapter ( Entity entity)
		{
			_entity = entity;
			_data = _entity.GetComponent<ChapterData>();
			_pointData = entity.GetComponent<FightingPointsData>();
			_info = new ChapterInfo();
			_info.NbGamesWon = 0;
			_info.PointsUsed = 0;

		}

		public string Id
		{
			get { return _entity.Id; }
		}

		public string Name
		{
			get 
			{
				return _data.Name; 		
			} 
		}

		public List<string> Nodes
		{
			get 
			{
				return _data.Nodes; 		
			} 
		}
		
		public string Background
		{
			get 
			{
				return _data.Background; 		
			} 
		}

		public bool HasPoints
		{
			get
			{
				// False when the entity has no fighting-points component, or when its maximum is
				// zero or less.
				return _pointData != null && _pointData.MaxFightingPoints > 0;
			}
		}

		public int PointMax
		{
			get
			{
				return _pointData.MaxFightingPoints;
			}
		}

		public int StartingPoint
		{
			get
			{
				return _pointData.StartingFightingPoints;
			}
		}

		public int FightLeft
		{
			get
			{
				// Refills are added on top of the maximum: a maximum of 5, 3 used and 1 refilled
				// gives 3 fights left.
				return _info != null ? (_pointData.MaxFightingPoints - _info.PointsUsed + _refilled) : 0;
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

		public int PointUsed
		{
			get
			{
				return _info.PointsUsed;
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

		public int RefillTime
		{
			get
			{
				return _pointData.RefillTime;
			}
		}

		public int RefillCount
		{
			get
			{
				return _pointData.RefillCount;
			}
		}

		public int CurrentIndex
		{
			get
			{
				// Wins cycle through the nodes: 7 wins over 3 nodes puts the player on index 1.
				return _info != null ? _info.NbGamesWon % _data.Nodes.Count : 0;
			}
		}

		public void SetProgression( ChapterInfo info)
		{
			_info = info;
			// The timestamp is copied out of the record, so later sets of LastRefillTimestamp
			// change only this field and not the record.
			_lastRefillTimestamp = info.LastRefillTimestamp;
		}

		public void AddNbGamesWon()
		{
			if (_info != null)
				_info.NbGamesWon++;
		}
	}
}
