using System.Collections.Generic;
using MTGPQ.Data;

namespace MTGPQ.Model
{
	public class Plane
	{
		private PlaneData _data;
		private PlaneInfo _info;
		private List<Encounter> _encounters;

		public Plane(PlaneData data, PlaneInfo info)
		{
			_data = data;
			_info = info;
		}

		public string Id
		{
			get { return _data.Id; }
		}

		public SeriesType PlaneSeries
		{
			get { return _data.Series; }
		}

		public bool HiddenInStoryMode
		{
			get { return _data.HiddenInStoryMode; }
		}

		public List<Encounter> GetEncounters()
		{
			if (_encounters == null)
			{
				_encounters = new List<Encounter>();
				if (_info.Encounters != null)
				{
					IEncounterDatabase database = ApplicationContextProxy.StaticDatabaseLocator.Get<IEncounterDatabase>();
					for (int i = 0; i < _info.Encounters.Count; i++)
					{
						EncounterInfo encounterInfo = _info.Encounters[i];
						List<Entity> entities = database.GetEncounterEntities(new List<string> { encounterInfo.Id });
						if (entities.Count > 0)
						{
							_encounters.Add(Encounter.Create(entities[0], encounterInfo, null, null, null, null));
						}
					}
				}
			}
			return _encounters;
		}

		// The player has unlocked the plane
		public bool Unlocked
		{
			get { return _info.Unlocked; }
		}

		// The plane's background art, named after the plane as its map (Prefab_UI_Map_ + name) is
		public string Background
		{
			get { return _data.Name; }
		}
	}
}
