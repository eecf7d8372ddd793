/*
 * Runs bot-versus-bot battles by cycling through deck pairings stored in PlayerPrefs, building a
 * throwaway encounter for each run and then driving the normal game flow with simpler turn and
 * game-over handling. InitializeEncounter must run first: it picks FirstBot and SecondBot from the
 * loaded simulator decks and sets ApplicationContextProxy.Encounter. Initialize then registers the
 * input listeners, draws each player's starting hand, logs the game start and begins the current
 * player's turn. DoBeginTurn keeps the board locked for the whole turn setup, so OnSwapGems
 * rejects swaps until the main phase has been entered.
 */
using Lorrorio.Core;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MTGPQ;
using MTGPQ.Content;
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.Service;
using MTGPQ.Controller;
using MTGPQ.Analytics;
using Newtonsoft.Json;

namespace MTGPQ.Context
{
    public class BattleSimulatorController : GameController
    {
        /// <summary>
        /// Filled from the left player's deck list by InitializeEncounter; SecondBot is filled from
        /// the right player's list and also supplies the encounter's planeswalker.
        /// </summary>
        public PlayerInfo FirstBot;
        public PlayerInfo SecondBot;

        public BattleSimulatorController() : base()
        {
        }

        public void InitializeEncounter()
        {
            Entity encounterEntity = new Entity(System.Guid.NewGuid());
            EncounterData encounterData = encounterEntity.AddComponent<EncounterData>();

            // The three PlayerPrefs keys hold the simulation position, so each call continues from
            // the pairing and battle count left by the previous one.
            int leftPlayerDeckIndex = PlayerPrefs.GetInt("LeftPlayerDeckIndex", 0);
            int rightPlayerDeckIndex = PlayerPrefs.GetInt("RightPlayerDeckIndex", 0);
            int battleCount = PlayerPrefs.GetInt("BattleCount", 0);

            // The simulator data is loaded before BattleCount and the deck lists are read below.
            SimulatorSerializer.LoadFromRuntime();

            // Re-init current decks if battle count has reached its max
            if (battleCount >= SimulatorSerializer.BattleCount)
            {
                // Left decks advance fastest and right decks advance only when the left index
                // wraps. With BattleCount 3 and two left decks, saved counts of 1, 2, 3 run
                // pairing (0,0); the fourth call finds 3 >= 3, resets the count and moves to
                // (1,0); after three more battles the left index reaches 2, wraps to 0, and the
                // right index moves to 1.
                battleCount = 0;
                ++leftPlayerDeckIndex;
                if (leftPlayerDeckIndex >= SimulatorSerializer.LeftPlayer.Decks.Count)
                {
                    leftPlayerDeckIndex = 0;
                    ++rightPlayerDeckIndex;
                }
                if (rightPlayerDeckIndex >= SimulatorSerializer.RightPlayer.Decks.Count)
                {
                    Debug.LogError("Simulation is over !");
                    // Debug.Break pauses the editor when every right deck has been played.
                    Debug.Break();
                }

                PlayerPrefs.SetInt("LeftPlayerDeckIndex", leftPlayerDeckIndex);
                PlayerPrefs.SetInt("RightPlayerDeckIndex", rightPlayerDeckIndex);
            }

            // The pre-increment stores a count that includes this battle, so a fresh pairing saves
            // 1 here.
            PlayerPrefs.SetInt("BattleCount", ++battleCount);

            FirstBot = SimulatorSerializer.LeftPlayer.Decks[leftPlayerDeckIndex];
            SecondBot = SimulatorSerializer.RightPlayer.Decks[rightPlayerDeckIndex];

            //ENCOUNTERS
            encounterData.DefaultUnlocked = true;
            encounterData.EncounterUnlocks = new System.Collections.Generic.List<EncounterUnlock>();
            encounterData.Environment = PickRandomEnvironment().Id;
            encounterData.Name = string.Empty;
            encounterData.ObjectivesRef = new System.Collections.Generic.List<string>();
            // List.Find returns null when no planeswalker in SecondBot's collection matches
            // CurrentPlaneswalker.
            encounterData.Planeswalker = SecondBot.Collection.Planeswalkers.Find((PlaneswalkerInfo pw) => { return pw.Id == SecondBot.CurrentPlaneswalker; });
            encounterData.SpecialRulesRef = new System.Collections.Generic.List<string>();
            encounterData.TutorialEventsRef = new System.Collections.Generic.List<string>();

            EncounterInfo info = new EncounterInfo();
            info.Completed = 0;
            info.Unlocked = true;

            ApplicationContextProxy.Encounter = Encounter.Create(encounterEntity, info, null, null, null, null);
        }


        private Entity PickRandomEnvironment()
        {
            System.Collections.Generic.List<Entity> envs = ApplicationContextProxy.StaticDatabaseLocator.Get<IEnvironmentDatabase>().GetEnvironments();
            // The integer Random.Range excludes its upper bound, so the result is an index from 0
            // to envs.Count - 1.
            return envs[UnityEngine.Random.Range(0, envs.Count)];
        }

        public override IEnumerator Initialize()
        {
            _cameraController.ScaleCanvas();
            _cameraController.OnOrientationChange(UnityEngine.Screen.width > UnityEngine.Screen.height);

            // Listeners are added only when a Dispatcher exists; without one, no input events
            // reach this controller.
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
                // Each player's starting hand is drawn and that player's first turn set up before
                // the next player is handled. The task runs as a coroutine only when Prime returns
                // true; otherwise the code moves on without yielding.
                CoreTask task = CoreTask.Wrap(_playerControllers[i].CardController.DoDrawStartingHand());
                if (task.Prime())
                {
                    yield return StartCoroutine(task);
                }
                _playerControllers[i].InitFirstTurn();
            }

            CombatLog.Instance.LogStartGame(_playerControllers[0].Player, _playerControllers[1].Player);

            // The loading screen object is removed only after both hands are drawn and the game
            // start is logged.
            LoadingSceneController loadingView = GameObject.FindObjectOfType(typeof(LoadingSceneController)) as LoadingSceneController;
            if (loadingView != null)
            {
                GameObject.Destroy(loadingView.gameObject);
            }
            PlayerController currentPlayerController = GetCurrentPlayerController();
            if (null != currentPlayerController)
            {
                CoreTask task = CoreTask.Wrap(DoBeginTurn(GetCurrentPlayerController()));
                if (task.Prime())
                {
                    yield return StartCoroutine(task);
                }
            }
            else
            {
                Debug.LogError("[GameController] Failed to start turn, current player could not be found");
            }
            yield break;
        }

        protected override IEnumerator DoBeginTurn(PlayerController playerController)
        {
            // The board stays locked until the end of this method, so swaps that arrive during
            // turn setup are rejected by OnSwapGems.
            BoardController.Lock();
            StatsController.OnBeginTurn();

            CombatLog.Instance.LogNextTurn(playerController.Player);

            CoreTask task = CoreTask.Wrap(playerController.DoBeginTurn());
            if (task.Prime())
            {
                yield return StartCoroutine(task);
            }

            // Countdown abilities are processed on the full ability list, before abilities on
            // cooldown are filtered out below.
            task = CoreTask.Wrap(DoProcessCountdownAbilities(GetActivatedAbilities(playerController), playerController.BattlefieldController.GetSupports(), playerController));
            if (task.Prime())
            {
                yield return StartCoroutine(task);
            }

            // Removes ability from the list if it is on cooldown
            List<ActivatedAbility> activatedAbilities = GetActivatedAbilities(playerController);
            for (int i = 0; i < activatedAbilities.Count; ++i)
            {
                if (activatedAbilities[i].IsOnCooldown)
                {
                    // Decrementing i after RemoveAt re-checks the index that the next element has
                    // shifted into, so no element is skipped.
                    activatedAbilities.RemoveAt(i);--i;
                }
            }

            task = CoreTask.Wrap(BoardController.DoSpawnActivatedAbilities(activatedAbilities, null));
            if (task.Prime())
            {
                yield return StartCoroutine(task);
            }

            // ShouldHighlightBoardDuringTurn is passed to the board's turn start to decide whether
            // the board is highlighted.
            task = CoreTask.Wrap(BoardController.DoBeginTurn(playerController.ShouldHighlightBoardDuringTurn));
            if (task.Prime())
            {
                yield return StartCoroutine(task);
            }
            task = CoreTask.Wrap(playerController.DoEnterMainPhase(false));
            if (task.Prime())
            {
                yield return StartCoroutine(task);
            }
            // The player is unlocked before the board, after the main phase has been entered.
            playerController.Unlock();
            BoardController.Unlock();
            yield break;
        }

        ////////////////////////////////////////////////////////////////////////////////////////////// Inputs

        public override void OnSwapGems(Vector2 a, Vector2 b, bool isAi)
        {
            // The checks run in order: board lock, swap range, player lock, swaps remaining, then
            // tutorial input blocking. The first one that fails logs a warning where it has one
            // and drops the swap.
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

            // Tutorial blocking applies only to human players, and only while a tutorial popup is
            // showing and its BlockInputs list contains Board.
            if (playerController.IsHumanPlayer() && ApplicationContextProxy.Encounter != null && ApplicationContextProxy.Encounter.CurrentTutorial != null && ApplicationContextProxy.Encounter.CurrentTutorial.ShowingPopup() && (ApplicationContextProxy.Encounter.CurrentTutorial.Data.BlockInputs != null && ApplicationContextProxy.Encounter.CurrentTutorial.Data.BlockInputs.Contains(EncounterTutorialBlockInputData.Board)))
            {
                return;
            }

            // The match phase starts through RunTask without this method waiting for it.
            StartCoroutine(RunTask(DoMatchPhase(playerController, a, b)));
        }


        public override IEnumerator DoGameOver(PlayerController loser)
        {
            // This loop yields one frame at a time and never finishes, so a coroutine that waits
            // on DoGameOver never resumes.
            while (true)
            {
                yield return null;
            }
        }
    }
}
