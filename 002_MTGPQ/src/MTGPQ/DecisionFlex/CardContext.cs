using MTGPQ.Model;
using TenPN.DecisionFlex;

namespace MTGPQ.DecisionFlex
{
	// A card in a context: under its name the Card, under "<name>.IsFriendly" whether the deciding AI controls it
	public class CardContext
	{
		private string _name;
		private Card _card;
		private bool _isFriendly;

		public CardContext(string sName, Card pCard, bool bIsFriendly)
		{
			_name = sName;
			_card = pCard;
			_isFriendly = bIsFriendly;
		}

		public void AddToContextDictionary(ContextDictionary pDictionary)
		{
			pDictionary.SetContext(_name, _card);
			pDictionary.SetContext(_name + ".IsFriendly", _isFriendly);
		}
	}
}
