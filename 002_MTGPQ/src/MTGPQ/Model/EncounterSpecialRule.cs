using MTGPQ.Data;

namespace MTGPQ.Model
{
	/// <summary>
	/// Holds one rule's static data. The owning Encounter is attached later through the setter and
	/// stays null until then.
	/// </summary>
	public class EncounterSpecialRule
	{
		private Encounter _encounter;
		private EncounterSpecialRuleData _data;
		
		public EncounterSpecialRule ( EncounterSpecialRuleData data )
		{
			_data = data;
		}

		public Encounter Encounter
		{
			get
			{
				return _encounter; 
			}
			set
			{
				_encounter = value; 
			}
		}
		
		public EncounterSpecialRuleData Data
		{
			get
			{
				return _data; 
			}
		}
		

		/// <summary>
		/// Same as the constructor, so it can be used as a factory method.
		/// </summary>
		public static EncounterSpecialRule Create ( EncounterSpecialRuleData data )
		{
			return new EncounterSpecialRule(data);

		}

		// The planeswalker the rule names (the static planeswalker the player fights with)
		public PlaneswalkerInfo Planeswalker
		{
			get { return _data.Planeswalker; }
		}

		// The rule's static data where it is read as such (none for no rule)
		public static implicit operator EncounterSpecialRuleData(EncounterSpecialRule rule)
		{
			return rule != null ? rule.Data : null;
		}
	}
}
