/*
 * Builds candidate target contexts for an action: one for each non-null card and one for each
 * non-null player. Every candidate shares the action, source, player, opponent and source-player
 * entries. Callers fill the controller, source, action, cards and players through the setters
 * before calling AllContexts, and Clear resets them between queries. Card candidates also record
 * whether the card has the action's evergreen ability, and each candidate is flagged as a card or
 * a planeswalker. When no action is set, the result is empty.
 */
using System;
using System.Collections.Generic;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Effects;
using MTGPQ.Model;
using TenPN.DecisionFlex;

namespace MTGPQ.DecisionFlex
{
	public class TargetContextFactory : GameContextFactoryBase
	{
        private PlayerController _playerController;
        private Card _source;
        private ActionData _action;

        private List<Card> _cards = new List<Card>();
        private List<PlayerController> _players = new List<PlayerController>();

        public TargetContextFactory()
		{
		}

        public void SetController(PlayerController playerController)
        {
            _playerController = playerController;
        }

        public void SetSource(Card source)
        {
            _source = source;
        }

        public void SetAction(ActionData action)
        {
            _action = action;
        }

        public void SetCards(List<Card> cards)
        {
            _cards = cards;
        }

        public void SetPlayers(List<PlayerController> players)
        {
            _players = players;
        }

        /// <summary>
        /// Fresh lists are assigned instead of clearing the old ones, because the old ones may be
        /// lists handed in through SetCards or SetPlayers.
        /// </summary>
        public void Clear()
        {
            _playerController = null;
            _source = null;
            _action = null;
            _cards = new List<Card>();
            _players = new List<PlayerController>();
        }

        public override IList<IContext> AllContexts()
        {
            // These shared contexts are built once and then added into each candidate's dictionary
            // below.
            CardContext sourceContext = new CardContext("Source", _source, true);
            ActionContext actionContext = new ActionContext("Action", _action);
            PlayerContext playerContext = GetPlayerContext();
            PlayerContext opponentContext = GetOpponentContext();
            PlayerContext sourcePlayerContext = new PlayerContext("sourcePlayer", _playerController, false);

            List<IContext> contextList = new List<IContext>();

            // Without an action there is nothing to target, so the list is returned empty.
            if (null != _action)
            {
                // Card
                for (int cardIndex = 0; cardIndex < _cards.Count; cardIndex++)
                {
                    // Null entries are skipped and produce no candidate.
                    if (null == _cards[cardIndex])
                    {
                        continue;
                    }

                    ContextDictionary cxtDictionary = new ContextDictionary();
                    actionContext.AddToContextDictionary(cxtDictionary);
                    sourceContext.AddToContextDictionary(cxtDictionary);
                    playerContext.AddToContextDictionary(cxtDictionary);
                    opponentContext.AddToContextDictionary(cxtDictionary);
                    sourcePlayerContext.AddToContextDictionary(cxtDictionary);

                    // The flag is true when the card's controller is the same controller set
                    // through SetController.
                    CardContext cardContext = new CardContext("Card", _cards[cardIndex], (_playerController == _cards[cardIndex].Controller));
                    cardContext.AddToContextDictionary(cxtDictionary);

                    Type type = null;
                    // For a specific evergreen type, Card.HasEvergreen is true when the card has a
                    // component of the type mapped from that evergreen.
                    if (EvergreenType.BasicEvergreen != _action.EvergreenType)
                    {
                        type = EffectUtility.GetTypeFromEvergreen(_action.EvergreenType);
                        cxtDictionary.SetContext(string.Format("{0}.{1}", "Card", "HasEvergreen"), (null != _cards[cardIndex].GetComponent(type)));
                    }
                    else
                    {
                        // For BasicEvergreen, the card must have every type listed in
                        // Constants.kBasicEvergreen. The first missing one sets the flag to false
                        // and ends the loop, while an empty list leaves it true.
                        bool bHasBasicEvergreen = true;
                        List<EvergreenType> basicEvergreenList = new List<EvergreenType>(Constants.kBasicEvergreen);
                        for (int i = 0; i < basicEvergreenList.Count; i++)
                        {
                            type = EffectUtility.GetTypeFromEvergreen(basicEvergreenList[i]);
                            if (false == _cards[cardIndex].HasEffect(type))
                            {
                                bHasBasicEvergreen = false;
                                break;
                            }
                        }

                        cxtDictionary.SetContext(string.Format("{0}.{1}", "Card", "HasEvergreen"), bHasBasicEvergreen);
                    }
                    // IsCard and IsPlaneswalker let considerations tell card candidates from
                    // player candidates within the one shared list.
                    cxtDictionary.SetContext("IsCard", true);
                    cxtDictionary.SetContext("IsPlaneswalker", false);
                    contextList.Add(cxtDictionary);
                }

                // Player
                for (int playerIndex = 0; playerIndex < _players.Count; playerIndex++)
                {
                    // Null players are skipped in the same way as null cards.
                    if (null == _players[playerIndex])
                    {
                        continue;
                    }

                    ContextDictionary cxtDictionary = new ContextDictionary();
                    actionContext.AddToContextDictionary(cxtDictionary);
                    sourceContext.AddToContextDictionary(cxtDictionary);
                    playerContext.AddToContextDictionary(cxtDictionary);
                    opponentContext.AddToContextDictionary(cxtDictionary);
                    sourcePlayerContext.AddToContextDictionary(cxtDictionary);

                    // The target player goes under the Planeswalker key. Its flag is true when it
                    // is the controller set through SetController.
                    PlayerContext context = new PlayerContext("Planeswalker", _players[playerIndex], (_playerController == _players[playerIndex]));
                    context.AddToContextDictionary(cxtDictionary);

                    cxtDictionary.SetContext("IsCard", false);
                    cxtDictionary.SetContext("IsPlaneswalker", true);

                    contextList.Add(cxtDictionary);
                }
            }

            return contextList;
        }
    }
}
