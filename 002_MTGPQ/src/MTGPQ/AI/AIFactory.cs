using System.Collections.Generic;
using Lorrorio.Core;
using MTGPQ.Data;
using MTGPQ.DecisionFlex;
using TenPN.DecisionFlex;
using UnityEngine;

namespace MTGPQ.AI
{
	// Builds the AI's DecisionFlex resolvers: an object with the resolver and its context factory, one child per choice holding its
	// considerations and actions. The target and spell confirmation resolvers are shared, one per name, kept under the factory.
	public class AIFactory : SingletonBehaviour<AIFactory>
	{
		private Dictionary<string, ITargetResolver> _targetResolvers = new Dictionary<string, ITargetResolver>();
		private Dictionary<string, SpellConfirmationResolver> _spellConfirmationResolvers = new Dictionary<string, SpellConfirmationResolver>();

		// "..._Friendly" targets the AI's own side, "..._Hostile" the opponent's, "..._Reclaim" the AI's dearest card, any other name either side
		public ITargetResolver GetTargetResolver(string sName)
		{
			ITargetResolver pResolver;
			if (!_targetResolvers.TryGetValue(sName, out pResolver))
			{
				TargetResolver pTargetResolver = CreateResolver<TargetResolver, TargetContextFactory>(sName, transform);
				GameObject pChoice = AddChoice<SelectTargetAction>(pTargetResolver, "Target");
				TargetConsideration pConsideration = pChoice.AddComponent<TargetConsideration>();
				if (sName.EndsWith("Friendly"))
				{
					pConsideration.Preference = ActionConsiderationType.Friendly;
				}
				else if (sName.EndsWith("Hostile"))
				{
					pConsideration.Preference = ActionConsiderationType.Hostile;
				}
				else if (sName.EndsWith("Reclaim"))
				{
					pConsideration.Preference = ActionConsiderationType.Friendly;
					pConsideration.PreferCost = true;
				}
				pResolver = pTargetResolver;
				_targetResolvers.Add(sName, pResolver);
			}
			return pResolver;
		}

		// The AI confirms the spells and options it is asked about
		public SpellConfirmationResolver GetSpellConfirmationResolver(string sName)
		{
			SpellConfirmationResolver pResolver;
			if (!_spellConfirmationResolvers.TryGetValue(sName, out pResolver))
			{
				pResolver = CreateResolver<SpellConfirmationResolver, CastCardContextFactory>(sName, transform);
				AddChoice(pResolver, "Confirm").AddComponent<ConstantConsideration>();
				_spellConfirmationResolvers.Add(sName, pResolver);
			}
			return pResolver;
		}

		public static T CreateResolver<T, TFactory>(string sName, Transform pParent) where T : DecisionTicker where TFactory : ContextFactory
		{
			GameObject pObject = new GameObject(sName);
			pObject.transform.SetParent(pParent);
			pObject.AddComponent<TFactory>();
			return pObject.AddComponent<T>();
		}

		public static GameObject AddChoice(DecisionTicker pResolver, string sName)
		{
			GameObject pChoice = new GameObject(sName);
			pChoice.transform.SetParent(pResolver.transform);
			return pChoice;
		}

		public static GameObject AddChoice<TAction>(DecisionTicker pResolver, string sName) where TAction : TenPN.DecisionFlex.Action
		{
			GameObject pChoice = AddChoice(pResolver, sName);
			pChoice.AddComponent<TAction>();
			return pChoice;
		}
	}
}
