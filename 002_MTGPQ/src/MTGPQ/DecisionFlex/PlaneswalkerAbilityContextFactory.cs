using System.Collections.Generic;
using MTGPQ.Controller;
using TenPN.DecisionFlex;

namespace MTGPQ.DecisionFlex
{
	// One context per ability of the AI's planeswalker that its loyalty pays: "Player", "Opponent", "AbilityIndex" and "Ability" (its PlaneswalkerAbilityData)
	public class PlaneswalkerAbilityContextFactory : GameContextFactoryBase
	{
		public override IList<IContext> AllContexts()
		{
			PlayerContext playerContext = GetPlayerContext();
			PlayerContext opponentContext = GetOpponentContext();
			PlaneswalkerAbilityController abilities = playerContext.PlayerController.PlaneswalkerAbilityController;
			List<IContext> contextList = new List<IContext>();
			int iCount = abilities.GetAbilities().Count;
			for (int i = 0; i < iCount; i++)
			{
				if (!abilities.AbilityIsUnlocked(i))
				{
					continue;
				}
				ContextDictionary cxtDictionary = new ContextDictionary();
				playerContext.AddToContextDictionary(cxtDictionary);
				opponentContext.AddToContextDictionary(cxtDictionary);
				cxtDictionary.SetContext("AbilityIndex", i);
				cxtDictionary.SetContext("Ability", abilities.GetAbilityData(i));
				contextList.Add(cxtDictionary);
			}
			return contextList;
		}
	}
}
