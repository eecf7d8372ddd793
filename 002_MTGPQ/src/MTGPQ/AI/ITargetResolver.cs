/*
 * Target resolver that is given its input through setters for the controller, source card, action
 * data, candidate cards, players and parameters, and has a Clear method.
 */
using System.Collections.Generic;
using MTGPQ.Model;
using MTGPQ.Controller;
using MTGPQ.Data;

namespace MTGPQ.AI
{
    public interface ITargetResolver:IResolver
    {
        void SetController(PlayerController playerController);
        void SetSource(Card source);
        void SetAction(ActionData actionData);
        void SetCards(List<Card> cards);
		void SetPlayers(List<PlayerController> players);
		void Clear();
		void SetParameters(List<TargetResolverParameter> lParams);
    }
}
