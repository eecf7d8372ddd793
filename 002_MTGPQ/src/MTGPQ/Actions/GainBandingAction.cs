/*
 * Grants banding for each subtype in the action data to every targeted creature, whether it
 * arrives as a creature or as a creature card. For each non-null creature it gets or adds a
 * banding effect, adds the subtypes, plays a trail, exiles and then reinforces its banding cards,
 * and refreshes its view. If the subtype list is null or empty, nothing happens.
 */
using System.Collections;
using System.Collections.Generic;
using MTGPQ.Abilities;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Effects;
using MTGPQ.Model;
using Lorrorio.Core;

namespace MTGPQ.Actions
{
	[ActionResolver(ActionType.GainBanding)]
	public class GainBandingAction : ActionBase
	{
		public override IEnumerator DoResolve(AbilityEventData pAbilityEventData, ActionData pActionData, TargetGroup pTargetGroup, ActionContext pActionContext)
		{
			var subtypes = pActionData.SubTypeTargets;
			// Builds a new list so adding creatures from cards leaves the target group's own
			// collection unchanged.
			var creaturess = new List<Creature>(pTargetGroup.Creatures);
			foreach (var card in pTargetGroup.Cards)
			{
				if (card.IsCreature)
				{
					creaturess.Add(card.GetComponent<Creature>());
				}
			}

			if (subtypes != null && subtypes.Count > 0)
			{
				foreach (var c in creaturess)
				{
					if (c == null)
						continue;

					var effectController = c.Card.GetEffectController();
					// Reusing an existing effect means a repeated grant adds subtypes to the same
					// effect.
					var effect = effectController.GetOrAddEffect<BandingEffect>(pAbilityEventData.SourceController, pAbilityEventData.SourceCard, pActionData, pActionData.DurationType, pActionData.NumTurnsDuration, pAbilityEventData.StaticTriggger);

					foreach (var subtype in subtypes)
					{
						effect.AddBanding(subtype);
					}

					yield return VFXFactory.StartCoroutine(VFXFactory.CreateModifyStatTrail(ActionBase.GetTrailOrigin(pAbilityEventData), global::VFXFactory.GetCardPosition(c.Card), true, false));

					List<CardController.BandingTarget> lBandingTargets = null;

					// Fills the list by reference, starting from null; both following steps use
					// this same list.
					CardController.GetSlaveBandingCard(c.Card, ref lBandingTargets);
					yield return CoroutineHelper.Instance.StartCoroutine(CardController.ExileBandingCards(c.Card.Owner.CardController, lBandingTargets));
					yield return CoroutineHelper.Instance.StartCoroutine(CardController.ReinforceBandingCards(c.Card, lBandingTargets));

					c.UpdateView();
				}
			}
		}
	}
}
