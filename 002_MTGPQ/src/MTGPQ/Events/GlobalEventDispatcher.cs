/*
 * Gathers the in-game UnityEvents into one object. Each event is created once, when the dispatcher
 * is constructed, and is handed out through a get-only property, so the code that raises an event
 * and the code that listens to it meet on the same instance. Because the class implements six
 * dispatcher interfaces, one instance can be passed wherever any of those narrower views is
 * expected. The event classes further down give each argument signature its own named, non-generic
 * type.
 */
using MTGPQ.Model;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace MTGPQ.Events
{
    /// <summary>
    /// Mother class to dispatch all events in the game. Helps to encapsulate and receive events from other views.
    /// </summary>
    public class GlobalEventDispatcher :
        IGameEventDispatcher,
        IBoardEventDispatcher,
        ICardEventDispatcher,
        ITurnEventDispatcher,
        IFullscreenEventDispatcher,
        IPlaneswalkerAbilityEventDispatcher
    {
        /// <summary>
        /// Each backing field is assigned only by its initializer, so a property never returns null
        /// and a listener added through it stays attached for the dispatcher's lifetime. Replacing
        /// a field would drop every listener already added to it.
        /// </summary>
        private SwapGemsEvent _onSwapPieces = new SwapGemsEvent();
        public SwapGemsEvent OnSwapGems { get { return _onSwapPieces; } }

        private ShowHelpEvent _onShowHelp = new ShowHelpEvent();
        public ShowHelpEvent OnShowHelp { get { return _onShowHelp; } }

        private CastCardEvent _onCastCard = new CastCardEvent();
        public CastCardEvent OnCastCard { get { return _onCastCard; } }

        private SwapCardSlotsEvent _onSwapCardSlots = new SwapCardSlotsEvent();
        public SwapCardSlotsEvent OnSwapCardSlots { get { return _onSwapCardSlots; } }

        private ExileCardEvent _onExileCardFromHand = new ExileCardEvent();
        public ExileCardEvent OnExileCardFromHand { get { return _onExileCardFromHand; } }

        private QuitGameEvent _onQuitGame = new QuitGameEvent();
        public QuitGameEvent OnQuitGame { get { return _onQuitGame; } }

        private EndTurnEvent _onEndTurn = new EndTurnEvent();

        /// <summary>
        /// The expression-bodied getter works like the get blocks around it and returns the same
        /// EndTurnEvent instance on every read.
        /// </summary>
        public EndTurnEvent onEndTurn => _onEndTurn;

        private ShowCastedCardFullscreenEvent _onShowCastedCardFullscreenEvent = new ShowCastedCardFullscreenEvent();
        public ShowCastedCardFullscreenEvent OnShowCastedCardFullscreenEvent { get { return _onShowCastedCardFullscreenEvent; } }

        private ShowCardSlotFullscreenEvent _onShowCardSlotFullscreenEvent = new ShowCardSlotFullscreenEvent();
        public ShowCardSlotFullscreenEvent OnShowCardSlotFullscreenEvent { get { return _onShowCardSlotFullscreenEvent; } }

        private ShowCreatureSlotFullscreenEvent _onShowCreatureFullscreenEvent = new ShowCreatureSlotFullscreenEvent();
        public ShowCreatureSlotFullscreenEvent OnShowCreatureSlotFullscreenEvent { get { return _onShowCreatureFullscreenEvent; } }

        private ShowFieldSlotFullscreenEvent _onShowFieldCardFullscreenEvent = new ShowFieldSlotFullscreenEvent();
        public ShowFieldSlotFullscreenEvent OnShowFieldSlotFullscreenEvent { get { return _onShowFieldCardFullscreenEvent; } }

        private DismissFullscreenEvent _onDismissFullscreenEvent = new DismissFullscreenEvent();
        public DismissFullscreenEvent OnDismissFullscreenEvent { get { return _onDismissFullscreenEvent; } }

        private ShowCreaturesDescriptionEvent _onShowCreaturesDescriptionEvent = new ShowCreaturesDescriptionEvent();
        public ShowCreaturesDescriptionEvent OnShowCreaturesDescriptionEvent { get { return _onShowCreaturesDescriptionEvent; } }

        private CastPlaneswalkerAbilityEvent _onCastPlaneswalkerAbilityEvent = new CastPlaneswalkerAbilityEvent();
        public CastPlaneswalkerAbilityEvent OnCastPlaneswalkerAbility { get { return _onCastPlaneswalkerAbilityEvent; } }
    }

    #region Global Events
    /// <summary>
    /// Listeners receive two Vector2 values and a bool, in that order, and Invoke must be given all
    /// three.
    /// </summary>
    public class SwapGemsEvent : UnityEvent<Vector2, Vector2, bool> { }
    public class ShowHelpEvent : UnityEvent<int, int> { }

    public class CastCardEvent : UnityEvent<string, string> { }
    public class SwapCardSlotsEvent : UnityEvent<string, string, int> { }
    public class ExileCardEvent : UnityEvent<string, string> { }

    public class ShowCastedCardFullscreenEvent : UnityEvent<string, string> { }
    public class ShowCardSlotFullscreenEvent : UnityEvent<string, string> { }
    public class ShowCreatureSlotFullscreenEvent : UnityEvent<string, string> { }
    public class ShowFieldSlotFullscreenEvent : UnityEvent<string, string> { }
    /// <summary>
    /// Carries a Player, a Creature and a List of creatures. The list is a reference type, so
    /// listeners see the same list object the raiser holds, including any later changes to it.
    /// </summary>
    public class ShowCreaturesDescriptionEvent : UnityEvent<Player, Creature, List<Creature>> { }
    /// <summary>
    /// DismissFullscreenEvent and the other argument-less events derive from the plain UnityEvent,
    /// so their listeners are UnityAction delegates that take nothing.
    /// </summary>
    public class DismissFullscreenEvent : UnityEvent { }

    public class QuitGameEvent : UnityEvent<bool> { }

    public class CastPlaneswalkerAbilityEvent : UnityEvent<string, int> { }

    #endregion

    #region Select target
    /// <summary>
    /// The target-selection events carry either a model object or a string, and
    /// CancelSelectTargetEvent carries nothing. None of these events is held by
    /// GlobalEventDispatcher.
    /// </summary>
    public class SelectTargetCreatureEvent : UnityEvent<Creature> { }
    public class SelectTargetItemEvent : UnityEvent<Support> { }
    public class SelectTargetPlayerEvent : UnityEvent<Player> { }
    public class SelectTargetArtifactEvent : UnityEvent<string> { }
    public class SelectTargetEnchantmentEvent : UnityEvent<string> { }
    public class SelectTargetPieceEvent : UnityEvent<string> { }
    public class SelectTargetCardEvent : UnityEvent<Card> { }
    public class CancelSelectTargetEvent : UnityEvent { }
    #endregion
    #region Turn phases

    public class EndTurnEvent : UnityEvent
    {

    }
    #endregion
}
