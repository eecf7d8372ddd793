using MTGPQ.AI;
using MTGPQ.DecisionFlex;
using MTGPQ.Model;
using UnityEngine;

namespace MTGPQ.Controller
{
	// The AI player's input. On its turn, in its main phase and while nothing resolves, it casts the cards of its hand whose cost is paid;
	// else its AIStateMachine runs its loop (reorder the hand, exile from it, planeswalker ability, vanguard ability, a swap), from the
	// start each time the AI can act again. Its choices are DecisionFlex resolvers, children of the player's object.
	public class AIInputController : InputControllerBase
	{
		private AIStateMachine _stateMachine;
		private GemSwapResolver _gemSwapResolver;
		private CardSwapResolver _cardSwapResolver;
		private CardExileFromHandResolver _exileCardFromHandResolver;
		private PlaneswalkerAbilityResolver _planeswalkerAbilityResolver;
		private VanguardAbilityResolver _vanguardAbilityResolver;
		private CardCastResolver _cardCastResolver;
		private int _turn = -1;

		public IGemSwapResolver GemSwapResolver { get { Build(); return _gemSwapResolver; } }
		public ICardSwapResolver CardSwapResolver { get { Build(); return _cardSwapResolver; } }
		public IExileCardFromHandResolver ExileCardFromHandResolver { get { Build(); return _exileCardFromHandResolver; } }
		public IPlaneswalkerAbilityResolver PlaneswalkerAbilityResolver { get { Build(); return _planeswalkerAbilityResolver; } }
		public IVanguardAbilityResolver VanguardAbilityResolver { get { Build(); return _vanguardAbilityResolver; } }
		public ICardCastResolver CardCastResolver { get { Build(); return _cardCastResolver; } }

		protected override void Update()
		{
			if (PlayerController == null || GameController == null || BoardController == null)
			{
				return;
			}
			Build();
			bool bCanAct = GameController.GetCurrentPlayerController() == PlayerController && !GameController.IsGameOver
				&& !PlayerController.Locked && !BoardController.Locked && PlayerController.Player.Phase == Phase.Main;
			if (!bCanAct)
			{
				Pause();
				return;
			}
			if (_turn != GameController.Turn)
			{
				_turn = GameController.Turn;
				_cardCastResolver.ClearCastCards();
			}
			// a card cast locks the player: the AI thinks again once it has resolved
			if (_cardCastResolver.Execute())
			{
				Pause();
				return;
			}
			if (!_stateMachine.enabled)
			{
				_stateMachine.enabled = true;
				_stateMachine.Initialize();
			}
			// the swap chosen is kept for the Swap state only: each turn of the loop chooses again on the board as it is then
			if (_stateMachine.currentState != AIState.Swap)
			{
				_gemSwapResolver.ClearActionCache();
			}
		}

		public override void Disable()
		{
			base.Disable();
			Pause();
		}

		private void Pause()
		{
			if (_stateMachine != null && _stateMachine.enabled)
			{
				_stateMachine.enabled = false;
			}
			// the board may change meanwhile: the swap is chosen again
			if (_gemSwapResolver != null)
			{
				_gemSwapResolver.ClearActionCache();
			}
		}

		private void Build()
		{
			if (_stateMachine != null)
			{
				return;
			}
			Transform pRoot = transform;

			_gemSwapResolver = AIFactory.CreateResolver<GemSwapResolver, GemSwapContextFactory>("GemSwapResolver", pRoot);
			// each reason for a swap is a choice; the best (reason, swap) wins: filling a card, the most gems of the AI's colours,
			// loyalty toward its dearest ability, its own activated abilities, an extra swap; else any swap
			AIFactory.AddChoice<GemSwapAction>(_gemSwapResolver, "FillCard").AddComponent<FillCardConsideration>();
			AIFactory.AddChoice<GemSwapAction>(_gemSwapResolver, "PlayerManaColor").AddComponent<PlayerManaColorConsideration>();
			AIFactory.AddChoice<GemSwapAction>(_gemSwapResolver, "Loyalty").AddComponent<LoyaltyConsideration>();
			AIFactory.AddChoice<GemSwapAction>(_gemSwapResolver, "ActivatedAbility").AddComponent<PlayerActivatedAbilityConsideration>();
			AIFactory.AddChoice<GemSwapAction>(_gemSwapResolver, "ExtraSwap").AddComponent<ExtraSwapConsideration>();
			AIFactory.AddChoice<GemSwapAction>(_gemSwapResolver, "Any").AddComponent<ConstantConsideration>().Value = 0.01f;

			_cardSwapResolver = AIFactory.CreateResolver<CardSwapResolver, HandContextFactory>("CardSwapResolver", pRoot);
			AIFactory.AddChoice<SwapCardSlotAction>(_cardSwapResolver, "ClosestToCast").AddComponent<CardManaConsideration>();

			// no choice: every card of the hand can still gain its mana from the gems of its colours, which the board always deals; none is dead
			_exileCardFromHandResolver = AIFactory.CreateResolver<CardExileFromHandResolver, HandContextFactory>("ExileCardFromHandResolver", pRoot);

			_planeswalkerAbilityResolver = AIFactory.CreateResolver<PlaneswalkerAbilityResolver, PlaneswalkerAbilityContextFactory>("PlaneswalkerAbilityResolver", pRoot);
			AIFactory.AddChoice<CastPlaneswalkerAbilityAction>(_planeswalkerAbilityResolver, "Dearest").AddComponent<PlaneswalkerAbilityConsideration>();

			_vanguardAbilityResolver = AIFactory.CreateResolver<VanguardAbilityResolver, VanguardAbilityContextFactory>("VanguardAbilityResolver", pRoot);
			AIFactory.AddChoice<UseVanguardAbilityAction>(_vanguardAbilityResolver, "Shield").AddComponent<VanguardAbilityConsideration>();

			_cardCastResolver = AIFactory.CreateResolver<CardCastResolver, HandContextFactory>("CardCastResolver", pRoot);
			AIFactory.AddChoice<CastCardAction>(_cardCastResolver, "Castable").AddComponent<CastableCardConsideration>();

			_stateMachine = GetComponent<AIStateMachine>();
			if (_stateMachine == null)
			{
				_stateMachine = gameObject.AddComponent<AIStateMachine>();
			}
			_stateMachine.enabled = false;
		}
	}
}
