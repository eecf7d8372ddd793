/*
 * Resolves a bolster action by working out a counter amount, then, for each targeted player in
 * turn, adding that many counters to that player's creature with the lowest current toughness.
 */
using System.Collections;
using Lorrorio.Core;
using MTGPQ.Abilities;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Model;

namespace MTGPQ.Actions
{

	[ActionResolver(ActionType.Bolster)]
	public class BolsterAction : ActionBase
	{
		public override IEnumerator DoResolve(AbilityEventData abilityEventData, ActionData actionData, TargetGroup targetGroup, ActionContext context)
		{

			int count = 0;
			// A nonzero VariableCount selects a count that VariableCountUtilities derives from
			// game state, scaled by the multiplier; otherwise the fixed Count is used.
			if (actionData.VariableCount != 0)
			{
				count = VariableCountUtilities.Count(actionData.VariableCount, abilityEventData.SourceController, abilityEventData.SourceCard, actionData.VariableCountMultiplier, abilityEventData.ValidMatches);
			}
			else
			{
				count = actionData.Count;
			}

			for (int j = 0; j < targetGroup.Players.Count; j++)
			{
 
				yield return DoBolster(targetGroup.Players[j], count).Prime ();
			}
		}

		public static IEnumerator DoBolster(PlayerController playerController, int count)
		{
			// get the creature with the least toughness
			Creature creature = null;
			var lowestToughness = int.MaxValue;
			var creatures = playerController.BattlefieldController.GetCreatures();
			for (int j = 0; j < creatures.Count; j++)
			{
				// The strict comparison keeps the earliest creature on a tie, so toughnesses 2, 1,
				// 1 pick the second creature; an empty battlefield leaves creature null and adds
				// nothing.
				if (creatures[j].CurrentToughness < lowestToughness)
				{
					creature = creatures[j];
					lowestToughness = creatures[j].CurrentToughness;
				}
			}

			// add counters
			if (null != creature)
			{
				creature.GetComponent<Stats>().AddCounters(count);
			}


			yield break;
		}
	}
}
