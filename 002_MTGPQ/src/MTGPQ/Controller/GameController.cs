using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Lorrorio.Core;
using Solmevio.Utils;
using MTGPQ.Abilities;
using MTGPQ.Data;
using MTGPQ.Effects;
using MTGPQ.Events;
using MTGPQ.LoopPrevention;
using MTGPQ.Mission;
using MTGPQ.Model;

namespace MTGPQ.Controller
{
	/// <summary>
	/// Drives a fight: the two players' turns (upkeep, swaps and matches, main phase, combat, end), the board, and the abilities the events trigger
	/// </summary>
	public class GameController : SingletonBehaviour<GameController>
	{
		protected PlayerController[] _playerControllers = new PlayerController[0];
		private int _currentPlayerIndex;
		private int _turn;
		private RenrenorRandomScope _randomScope;
		private PlayerController _loser;
		protected CameraController _cameraController;

		public GlobalEventDispatcher Dispatcher { get; private set; }
		public BoardController BoardController { get; private set; }
		public StatsController StatsController { get; private set; }
		public LoopPreventionSystem LoopPreventionSystem { get; private set; }
		public TutorialController TutorialController { get; private set; }

		public int Turn
		{
			get { return _turn; }
		}

		// Each player's companion conditions, checked once over its deck for the fight
		private readonly Dictionary<PlayerController, Dictionary<ConditionData, bool>> _companionCache = new Dictionary<PlayerController, Dictionary<ConditionData, bool>>();

		public bool PlayerContainsCompanionCache(PlayerController playerController, ConditionData conditionData)
		{
			return _companionCache.ContainsKey(playerController) && _companionCache[playerController].ContainsKey(conditionData);
		}

		public bool GetPlayerCompanionCacheValue(PlayerController playerController, ConditionData conditionData)
		{
			return _companionCache[playerController][conditionData];
		}

		public void AddPlayerCompanionCache(PlayerController playerController, ConditionData conditionData, bool bValue)
		{
			if (!_companionCache.ContainsKey(playerController))
			{
				_companionCache[playerController] = new Dictionary<ConditionData, bool>();
			}
			_companionCache[playerController][conditionData] = bValue;
		}

		// The fight's particle effects shown or hidden (while the loop-prevention panel is up); no particles are drawn here
		public void SetParticleVisibility(bool bVisible)
		{
		}

		// The planeswalker of the card's controller shows its devotion
		public void UpdateDevotionState(Card card)
		{
			StartCoroutine(card.Controller.CardController.AnimatePlaneswalkerState(PlaneswalkerState.Devotion, false));
		}

		public bool IsGameOver
		{
			get { return _loser != null; }
		}

		public PlayerController Loser
		{
			get { return _loser; }
		}

		/// <summary>
		/// Builds the fight of an encounter: the board, the player with its planeswalker and deck, the opponent from the encounter's data
		/// </summary>
		public void Setup(Encounter encounter, int iSeed)
		{
			_randomScope = new RenrenorRandomScope(iSeed);
			Card.ResetIds();
			CombatLog.Create();
			ApplicationContextProxy.Missions = new MissionRunner();
			Dispatcher = new GlobalEventDispatcher();
			LoopPreventionSystem = new LoopPreventionSystem();
			StatsController = gameObject.AddComponent<StatsController>();
			TutorialController = gameObject.AddComponent<TutorialController>();
			BoardController = new GameObject("BoardController").AddComponent<BoardController>();
			BoardController.transform.SetParent(transform);

			_cameraController = FindObjectOfType<CameraController>();
			CoreTask.Wrap(BoardController.DoInitialize()).Prime();

			MTGPQ.Context.BattleSimulatorController simulator = this as MTGPQ.Context.BattleSimulatorController;
			if (simulator != null)
			{
				_playerControllers = new PlayerController[] { CreateBot("0", simulator.FirstBot), CreateBot("1", simulator.SecondBot) };
			}
			else
			{
				_playerControllers = new PlayerController[]
				{
					PlayerController.Create(this, "0", encounter.SelectedPlaneswalker, true),
					PlayerController.Create(this, "1", encounter.OpponentPlaneswalker, false),
				};
				if (ApplicationContextProxy.UserProfile != null)
				{
					_playerControllers[0].Player.Username = ApplicationContextProxy.UserProfile.Username;
				}
				_playerControllers[0].CardController.CreateLibrary(encounter.SelectedDeck.Info.Cards);
				_playerControllers[1].CardController.CreateLibrary(encounter.OpponentDeck.Info.Cards);
			}
			_currentPlayerIndex = 0;
			_turn = 1;
		}

		// A bot of the simulator: an AI player with the planeswalker it plays and that planeswalker's deck in its collection
		private PlayerController CreateBot(string sId, MTGPQ.Service.PlayerInfo bot)
		{
			PlaneswalkerInfo info = bot.Collection.Planeswalkers.Find(pw => pw.Id == bot.CurrentPlaneswalker);
			Planeswalker planeswalker = new Planeswalker(ApplicationContextProxy.StaticDatabaseLocator.Get<IPlaneswalkerDatabase>().GetPlaneswalker(info.StaticId), info, false);
			PlayerController playerController = PlayerController.Create(this, sId, planeswalker, false);
			playerController.CardController.CreateLibrary(bot.Collection.Decks.Find(d => d.PlaneswalkerId == info.StaticId).Cards);
			return playerController;
		}

		public RenrenorRandomScope GetRandomScopeBattle()
		{
			return _randomScope;
		}

		public List<PlayerController> GetPlayerControllers()
		{
			return new List<PlayerController>(_playerControllers);
		}

		public PlayerController GetCurrentPlayerController()
		{
			return _playerControllers.Length > 0 ? _playerControllers[_currentPlayerIndex] : null;
		}

		public PlayerController GetHumanPlayer()
		{
			return System.Array.Find(_playerControllers, p => p.IsHumanPlayer());
		}

		public PlayerController GetAIPlayer()
		{
			return System.Array.Find(_playerControllers, p => !p.IsHumanPlayer());
		}

		public PlayerController GetNextPlayerController(PlayerController playerController)
		{
			int index = System.Array.IndexOf(_playerControllers, playerController);
			return _playerControllers[(index + 1) % _playerControllers.Length];
		}

		public PlayerController GetNextPlayerController(string sPlayerId)
		{
			return GetNextPlayerController(GetPlayerController(sPlayerId));
		}

		public PlayerController GetPlayerController(string sPlayerId)
		{
			return System.Array.Find(_playerControllers, p => p.Player.Id == sPlayerId);
		}

		protected IEnumerator RunTask(IEnumerator routine)
		{
			CoreTask task = CoreTask.Wrap(routine);
			if (task.Prime())
			{
				yield return StartCoroutine(task);
			}
		}

		/// <summary>
		/// Draws the starting hands and begins the first player's turn
		/// </summary>
		public virtual IEnumerator Initialize()
		{
			if (Dispatcher != null)
			{
				Dispatcher.OnQuitGame.AddListener(OnQuitGame);
				Dispatcher.OnSwapGems.AddListener(OnSwapGems);
				Dispatcher.OnCastCard.AddListener(OnCastCard);
				Dispatcher.OnSwapCardSlots.AddListener(OnSwapCardSlots);
				Dispatcher.OnCastPlaneswalkerAbility.AddListener(OnCastPlaneswalkerAbility);
				Dispatcher.OnExileCardFromHand.AddListener(OnExileCardFromHand);
			}
			for (int i = 0; i < _playerControllers.Length; ++i)
			{
				yield return RunTask(_playerControllers[i].CardController.DoDrawStartingHand());
				_playerControllers[i].InitFirstTurn();
			}
			CombatLog.Instance.LogStartGame(_playerControllers[0].Player, _playerControllers[1].Player);
			yield return RunTask(DoBeginTurn(GetCurrentPlayerController()));
		}

		protected virtual IEnumerator DoBeginTurn(PlayerController playerController)
		{
			playerController.GetInputRecorder().BeginTurn();
			BoardController.Lock();
			StatsController.OnBeginTurn();
			CombatLog.Instance.LogNextTurn(playerController.Player);
			yield return RunTask(playerController.DoBeginTurn());
			yield return RunTask(DoProcessCountdownAbilities(GetActivatedAbilities(playerController), playerController.BattlefieldController.GetSupports(), playerController));

			// Removes ability from the list if it is on cooldown
			List<ActivatedAbility> activatedAbilities = GetActivatedAbilities(playerController);
			activatedAbilities.RemoveAll(a => a.IsOnCooldown);
			yield return RunTask(BoardController.DoSpawnActivatedAbilities(activatedAbilities, null));
			yield return RunTask(BoardController.DoBeginTurn(playerController.ShouldHighlightBoardDuringTurn));
			yield return RunTask(playerController.DoEnterMainPhase(false));
			if (IsGameOver)
			{
				yield break;
			}
			playerController.Unlock();
			BoardController.Unlock();
		}

		public List<ActivatedAbility> GetActivatedAbilities(PlayerController playerController)
		{
			return BoardController.GetActivatedAbilities(playerController);
		}

		public int GetIndexForPlayer(Player player)
		{
			return System.Array.FindIndex(_playerControllers, p => p.Player == player);
		}

		/// <summary>
		/// Runs the abilities of activated-ability gems (matched, or despawned by an action) for their card's controller
		/// </summary>
		public IEnumerator DoExecuteActivatedAbilities(List<ActivatedAbility> activatedAbilities)
		{
			foreach (ActivatedAbility activatedAbility in activatedAbilities)
			{
				Card card = activatedAbility.Ability.Card;
				if (card == null || card.Location != LocationType.Battlefield)
				{
					continue;
				}
				AbilityEventData data = new AbilityEventData();
				data.SourceCard = card;
				data.SourceController = card.Controller;
				data.TriggerCard = card;
				data.TriggerController = card.Controller;
				yield return RunTask(new AbilityRunner(data, TriggerType.Activated).DoExecute(LoopPreventionSystem, card.Controller.Selector, new List<Ability> { activatedAbility.Ability }));
				activatedAbility.ResetCountdown();
			}
		}

		protected IEnumerator DoProcessCountdownAbilities(List<ActivatedAbility> activatedAbilities, List<Support> supports, PlayerController playerController)
		{
			foreach (ActivatedAbility activatedAbility in activatedAbilities)
			{
				activatedAbility.SubtractCooldown(1);
				if (activatedAbility.HasCountdown)
				{
					activatedAbility.SubtractCountdown(1);
				}
			}
			for (int i = 0; i < supports.Count; ++i)
			{
				if (supports[i].HasCountdown)
				{
					supports[i].SubtractCountdown(1);
				}
			}
			yield break;
		}

		////////////////////////////////////////////////////////////////////////////////////////////// Inputs

		/// <summary>
		/// A swap of two neighbouring gems by the current player: refused while the board or the player is locked, out of swaps, or when it makes no match
		/// </summary>
		public virtual void OnSwapGems(Vector2 a, Vector2 b, bool isAi)
		{
			if (BoardController.Locked)
			{
				Debug.LogWarning("[GameController] Unable to perform swap. Board is locked.");
				return;
			}
			if (!BoardController.ValidateSwap(a, b))
			{
				Debug.LogWarning("[GameController] Unable to perform swap. Position out of range.");
				return;
			}
			PlayerController playerController = GetCurrentPlayerController();
			if (playerController.Locked)
			{
				Debug.LogWarning("[GameController] Unable to perform swap. Player is locked.");
				return;
			}
			if (playerController.Player.SwapsRemaining <= 0)
			{
				Debug.LogWarning("[GameController] Unable to perform swap. No swaps remaining.");
				return;
			}
			playerController.GetInputRecorder().SwapGem(a, b);
			StartCoroutine(RunTask(DoMatchPhase(playerController, a, b)));
		}

		/// <summary>
		/// Swaps the gems; the matches give their mana to the player; when its swaps are spent, its creatures attack and the turn passes
		/// </summary>
		protected IEnumerator DoMatchPhase(PlayerController playerController, Vector2 a, Vector2 b)
		{
			BoardController.Lock();
			playerController.Lock();
			playerController.Player.Phase = Phase.Match;
			MatchResult matchResult = BoardController.Swap(a, b);
			if (matchResult == null)
			{
				Debug.LogWarning("[GameController] Unable to perform swap. No match.");
				playerController.Player.Phase = Phase.Main;
				playerController.Unlock();
				BoardController.Unlock();
				yield break;
			}
			playerController.Player.SwapsRemaining--;
			yield return RunTask(DoProcessBoardImmediate(playerController, true, matchResult));
			if (IsGameOver)
			{
				yield break;
			}
			yield return RunTask(playerController.DoEnterMainPhase(false));
			if (IsGameOver)
			{
				yield break;
			}
			if (playerController.Player.SwapsRemaining > 0)
			{
				playerController.Unlock();
				BoardController.Unlock();
				yield break;
			}
			yield return RunTask(DoEndTurn(playerController));
		}

		/// <summary>
		/// Resolves the board after a change: each match's mana goes to the player, cascades included; a match of 4 or more grants an extra swap
		/// </summary>
		public IEnumerator DoProcessBoardImmediate(PlayerController playerController, bool bCanGainExtraSwap, MatchResult firstResult = null)
		{
			MatchResult matchResult = firstResult ?? BoardController.FindMatches();
			while (matchResult != null && matchResult.Matches.Count > 0)
			{
				StatsController.OnMatchResult(matchResult);
				yield return RunTask(playerController.ManaController.DoGainMana(matchResult));
				yield return RunTask(DoExecuteActivatedAbilities(matchResult.ActivatedAbilityResults.ConvertAll(r => r.ActivatedAbility)));
				if (bCanGainExtraSwap && matchResult.HasExtraSwap)
				{
					playerController.Player.SwapsRemaining++;
				}
				yield return RunTask(BoardController.DoCollapseAndRefill(matchResult));
				matchResult = BoardController.FindMatches();
			}
		}

		protected IEnumerator DoEndTurn(PlayerController playerController)
		{
			playerController.GetInputRecorder().EndTurn();
			playerController.Player.Phase = Phase.Combat;
			yield return RunTask(DoCombatPhase(playerController));
			if (IsGameOver)
			{
				yield break;
			}
			playerController.Player.Phase = Phase.Ending;
			yield return RunTask(DoTurnStepAbilities(playerController, TriggerType.OnBeginEndStep));
			foreach (EffectController effectController in EffectController.GetAllEffectControllers())
			{
				yield return RunTask(effectController.DoDestroyUntilEndOfTurnEffects(playerController, false));
			}
			yield return RunTask(DoStaticAbilities());
			playerController.Player.Phase = Phase.Idle;
			_currentPlayerIndex = (_currentPlayerIndex + 1) % _playerControllers.Length;
			PlayerController next = GetCurrentPlayerController();
			foreach (EffectController effectController in EffectController.GetAllEffectControllers())
			{
				yield return RunTask(effectController.DoDestroyUntilBeginningOfTurnEffects(next, false));
			}
			_turn++;
			yield return RunTask(DoBeginTurn(next));
		}

		/// <summary>
		/// Each creature of the attacker that can attack fights the defender's creature in front of it that can block it, or hits the defending planeswalker
		/// </summary>
		protected IEnumerator DoCombatPhase(PlayerController attacker)
		{
			PlayerController defender = GetNextPlayerController(attacker);
			List<Creature> blockers = defender.BattlefieldController.GetCreatures().FindAll(c => !c.IsDestroyed && !c.HasCantBlock);
			foreach (Creature creature in attacker.BattlefieldController.GetCreatures())
			{
				if (creature.IsDestroyed || !creature.CanAttack())
				{
					continue;
				}
				Creature blocker = blockers.Find(c => c.CanBlock(creature));
				if (blocker != null)
				{
					blockers.Remove(blocker);
					int iAttackerPower = GetCombatDamage(creature);
					int iBlockerPower = GetCombatDamage(blocker);
					yield return RunTask(DoCombatDamage(creature, blocker, iAttackerPower));
					yield return RunTask(DoCombatDamage(blocker, creature, iBlockerPower));
					CombatLog.Instance.LogCombat(creature, blocker, defender.Player);
				}
				else
				{
					DamageInstance damage = DamageInstance.CreateFromPool(GetCombatDamage(creature));
					yield return RunTask(defender.DoTakeDamage(damage, true, true));
					if (damage.DidTakeDamage && creature.Card.HasEvergreen(EvergreenType.Lifelink))
					{
						attacker.Heal(damage.FinalAmount);
					}
					CombatLog.Instance.LogCombat(creature, null, defender.Player);
					damage.Release();
				}
				if (CheckGameOver())
				{
					yield break;
				}
			}
			yield return RunTask(DoDiscardDestoyedCreatures());
		}

		private static int GetCombatDamage(Creature creature)
		{
			return creature.Card.HasEffect<AssignDamageFromToughness>() ? creature.CurrentToughness : creature.CurrentPower;
		}

		private IEnumerator DoCombatDamage(Creature source, Creature target, int iAmount)
		{
			DamageInstance damage = DamageInstance.CreateFromPool(iAmount);
			yield return RunTask(target.DoTakeDamage(damage, source.Card.Controller, source.Card, false, false, false, true));
			damage.Release();
		}

		/// <summary>
		/// Moves the creatures destroyed by damage to their owner's graveyard
		/// </summary>
		public IEnumerator DoDiscardDestoyedCreatures()
		{
			foreach (PlayerController playerController in _playerControllers)
			{
				foreach (Creature creature in playerController.BattlefieldController.GetCreatures())
				{
					if (creature.IsDestroyed)
					{
						yield return RunTask(playerController.CardController.DoDiscardCreature(creature));
					}
				}
			}
			CheckGameOver();
		}

		/// <summary>
		/// Runs the abilities an event triggers: the trigger card's own, then those of every card in play that reacts to any source
		/// </summary>
		public IEnumerator DoTriggeredAbilities(AbilityEventData abilityEventData, TriggerType eTriggerType, bool bIncludeTriggerCard = false)
		{
			if (IsGameOver)
			{
				yield break;
			}
			Card triggerCard = abilityEventData.TriggerCard;
			if (triggerCard != null && (bIncludeTriggerCard || triggerCard.Location == LocationType.Battlefield || triggerCard.Location == LocationType.Staging || triggerCard.Location == LocationType.Hand))
			{
				AbilityEventData thisData = abilityEventData.Clone();
				thisData.SourceCard = triggerCard;
				thisData.SourceController = triggerCard.Controller;
				yield return RunTask(new AbilityRunner(thisData, eTriggerType, TriggerTiming.After, SourceType.This).DoExecute(LoopPreventionSystem, triggerCard.Controller.Selector));
			}
			PlayerController current = GetCurrentPlayerController();
			foreach (PlayerController playerController in new[] { current, GetNextPlayerController(current) })
			{
				foreach (Card card in playerController.Player.Battlefield.GetCards())
				{
					AbilityEventData anyData = abilityEventData.Clone();
					anyData.SourceCard = card;
					anyData.SourceController = playerController;
					yield return RunTask(new AbilityRunner(anyData, eTriggerType, TriggerTiming.After, SourceType.Any).DoExecute(LoopPreventionSystem, playerController.Selector));
				}
			}
			yield return RunTask(DoDiscardDestoyedCreatures());
		}

		/// <summary>
		/// Runs the abilities of a step of a player's turn (upkeep, end step): those of its cards in play, and of its cards in hand that act from there
		/// </summary>
		public IEnumerator DoTurnStepAbilities(PlayerController playerController, TriggerType eTriggerType)
		{
			foreach (Card card in playerController.Player.Battlefield.GetCards())
			{
				yield return RunTask(new AbilityRunner(CreateStepEventData(playerController, card), eTriggerType, TriggerTiming.After, SourceType.Any).DoExecute(LoopPreventionSystem, playerController.Selector));
			}
			foreach (Card card in playerController.Player.Hand.GetCards())
			{
				yield return RunTask(new AbilityRunner(CreateStepEventData(playerController, card), eTriggerType, TriggerTiming.After, SourceType.Any).DoExecute(LoopPreventionSystem, playerController.Selector, null, LocationType.Hand));
			}
			yield return RunTask(DoDiscardDestoyedCreatures());
		}

		private static AbilityEventData CreateStepEventData(PlayerController playerController, Card card)
		{
			AbilityEventData data = new AbilityEventData();
			data.SourceCard = card;
			data.SourceController = playerController;
			data.TriggerController = playerController;
			return data;
		}

		/// <summary>
		/// Applies again the static abilities of the cards in play
		/// </summary>
		public IEnumerator DoStaticAbilities()
		{
			foreach (PlayerController playerController in _playerControllers)
			{
				foreach (Card card in playerController.Player.Battlefield.GetCards())
				{
					AbilityEventData data = new AbilityEventData();
					data.SourceCard = card;
					data.SourceController = playerController;
					data.StaticTriggger = true;
					yield return RunTask(new AbilityRunner(data, TriggerType.Static, TriggerTiming.After, SourceType.This).DoExecute(LoopPreventionSystem, playerController.Selector));
				}
			}
		}

		/// <summary>
		/// A player at 0 life loses the fight
		/// </summary>
		public bool CheckGameOver()
		{
			if (_loser == null)
			{
				_loser = System.Array.Find(_playerControllers, p => p.Player.Health <= 0);
				if (_loser != null)
				{
					CombatLog.Instance.LogWinGame(GetNextPlayerController(_loser).Player);
					StartCoroutine(DoGameOver(_loser));
				}
			}
			return _loser != null;
		}

		protected override void OnDestroy()
		{
			CombatLog.Clear();
			ApplicationContextProxy.Missions = null;
			base.OnDestroy();
		}

		public virtual IEnumerator DoGameOver(PlayerController loser)
		{
			foreach (PlayerController playerController in _playerControllers)
			{
				playerController.Lock();
			}
			BoardController.Lock();
			yield break;
		}

		public void OnQuitGame(bool bAbandon)
		{
			if (!IsGameOver)
			{
				GetHumanPlayer().Player.Health = 0;
				CheckGameOver();
			}
		}

		public void OnCastCard(string sPlayerId, string sCardId)
		{
			PlayerController playerController = GetCurrentPlayerController();
			if (playerController.Player.Id != sPlayerId || playerController.Locked || playerController.Player.Phase != Phase.Main)
			{
				Debug.LogWarning("[GameController] Unable to cast card. It is not the player's main phase.");
				return;
			}
			Card card = playerController.Player.Hand.FindCard(sCardId);
			if (card == null || !card.Castable.IsCastable)
			{
				Debug.LogWarning("[GameController] Unable to cast card " + sCardId + ".");
				return;
			}
			StartCoroutine(RunTask(DoCastCard(playerController, card)));
		}

		private IEnumerator DoCastCard(PlayerController playerController, Card card)
		{
			playerController.Lock();
			yield return RunTask(playerController.CardController.DoCastCard(card));
			CheckGameOver();
			if (!IsGameOver)
			{
				playerController.Unlock();
			}
		}

		public void OnSwapCardSlots(string sPlayerId, string sCardId, int iIndex)
		{
			PlayerController playerController = GetPlayerController(sPlayerId);
			if (playerController != null)
			{
				playerController.GetInputRecorder().SwapCard(sCardId, iIndex);
				playerController.Player.Hand.SetCardIndex(sCardId, iIndex);
			}
		}

		public void OnExileCardFromHand(string sPlayerId, string sCardId)
		{
			PlayerController playerController = GetPlayerController(sPlayerId);
			Card card = playerController != null ? playerController.Player.Hand.FindCard(sCardId) : null;
			if (card != null)
			{
				playerController.GetInputRecorder().ExileCard(sCardId);
				playerController.Player.MoveCardToExile(card);
			}
		}

		public void OnCastPlaneswalkerAbility(string sPlayerId, int iIndex)
		{
			PlayerController playerController = GetCurrentPlayerController();
			if (playerController.Player.Id != sPlayerId || playerController.Locked)
			{
				Debug.LogWarning("[GameController] Unable to use planeswalker ability.");
				return;
			}
			playerController.GetInputRecorder().PlaneswalkerAbility(iIndex);
			StartCoroutine(RunTask(playerController.PlaneswalkerAbilityController.DoCastAbility(iIndex)));
		}
	}
}
