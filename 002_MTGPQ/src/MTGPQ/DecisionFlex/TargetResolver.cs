using System.Collections.Generic;
using MTGPQ.AI;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Model;
using TenPN.DecisionFlex;

namespace MTGPQ.DecisionFlex
{
	// The AI's choice of a target: its TargetContextFactory makes one context per candidate card or planeswalker, the best scored is selected
	public class TargetResolver : DecisionTicker, ITargetResolver
	{
		private TargetContextFactory _factory;

		public List<TargetResolverParameter> Parameters { get; private set; }

		private TargetContextFactory Factory
		{
			get
			{
				if (_factory == null)
				{
					_factory = GetComponent<TargetContextFactory>();
				}
				return _factory;
			}
		}

		public string Name
		{
			get { return gameObject.name; }
		}

		public bool Execute()
		{
			MakeDecision();
			return Selection.IsValid;
		}

		public void SetController(PlayerController playerController)
		{
			Factory.SetController(playerController);
			Factory.Controller = playerController;
		}

		public void SetSource(Card source)
		{
			Factory.SetSource(source);
		}

		public void SetAction(ActionData actionData)
		{
			Factory.SetAction(actionData);
		}

		public void SetCards(List<Card> cards)
		{
			Factory.SetCards(cards);
		}

		public void SetPlayers(List<PlayerController> players)
		{
			Factory.SetPlayers(players);
		}

		public void Clear()
		{
			Factory.Clear();
			Factory.Controller = null;
			Parameters = null;
		}

		public void SetParameters(List<TargetResolverParameter> lParams)
		{
			Parameters = lParams;
		}
	}
}
