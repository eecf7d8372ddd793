using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Lorrorio.Core;
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.Controller;
using MTGPQ.Selectors;
namespace MTGPQ.Abilities
{
	public class AbilityEventData
	{
		public PlayerController SourceController { get; set; }
		public Card SourceCard { get; set; }
		public PlaneswalkerAbilityData SourcePlaneswalkerAbilityData { get; set; }
		public PlayerController TriggerController { get; set; }
		public Card TriggerCard { get; set; }
		public PlayerController ContextController { get; set; }
		public Card ContextCard { get; set; }

		public bool CastCardTrigger { get; set; }
		public bool StaticTriggger { get; set; }
		public bool TriggerRequiresPrompt { get; set; }
		public string CustomAbilityName { get; set; }
		public int SelectedOption { get; set; }
		public SelectionStatus SelectionStatus { get; set; }
		public EvergreenType EvergreenType { get; set; }

		public MatchResult MatchResult { get; set; }
		public int ValidMatches { get; set; }
		public List<ManaColor> Colors { get; set; } = new List<ManaColor>();

		public DamageResult DamageResult { get; set; }
		public int DamageDealt { get; set; }
		public int MaxToughness { get; set; }

		public TargetGroup TargetGroup { get; set; }
		public TargetGroup PostCastTargetGroup { get; set; }
		public TargetGroup TargetGroupResult { get; set; } = new TargetGroup();

		public AbilityEventData Clone()
		{
			AbilityEventData pClone = (AbilityEventData)MemberwiseClone();
			pClone.Colors = new List<ManaColor>(Colors);
			pClone.TargetGroupResult = new TargetGroup();
			pClone.TargetGroupResult.Add(TargetGroupResult);
			return pClone;
		}
	}
}
