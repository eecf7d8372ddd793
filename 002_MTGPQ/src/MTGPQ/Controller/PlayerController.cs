using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Lorrorio.Core;
using MTGPQ.Abilities;
using MTGPQ.BattleTest;
using MTGPQ.Data;
using MTGPQ.Effects;
using MTGPQ.Model;
using MTGPQ.Selectors;
using MTGPQ.View;

namespace MTGPQ.Controller
{
	/// <summary>
	/// One side of the fight: its Player (life, zones, phase) and the controllers of its hand, battlefield, mana and planeswalker abilities
	/// </summary>
	public class PlayerController : CoreMonoBehaviour
	{
		public const int kSwapsPerTurn = 1;

		private bool _isHuman;
		private bool _locked;
		private BaseGameInputRecorder _inputRecorder;

		public Player Player { get; private set; }
		public CardController CardController { get; private set; }
		public ManaController ManaController { get; private set; }
		public BattlefieldController BattlefieldController { get; private set; }
		public PlaneswalkerAbilityController PlaneswalkerAbilityController { get; private set; }
		public SelectorBase Selector { get; set; }
		public UGUIPlaneswalkerView PlaneswalkerView { get; set; }
		public GameController GameController { get; private set; }

		public BoardController BoardController
		{
			get { return GameController.BoardController; }
		}

		public bool Locked
		{
			get { return _locked; }
		}

		public bool ShouldHighlightBoardDuringTurn
		{
			get { return _isHuman; }
		}

		public static PlayerController Create(GameController gameController, string sId, Planeswalker pPlaneswalker, bool bHuman)
		{
			GameObject go = new GameObject(bHuman ? "HumanPlayer" : "OpponentPlayer");
			go.transform.SetParent(gameController.transform);
			PlayerController pController = go.AddComponent<PlayerController>();
			pController._isHuman = bHuman;
			pController._inputRecorder = bHuman ? new GameInputRecorder() : new BaseGameInputRecorder();
			pController.GameController = gameController;
			pController.Player = Player.Create(go, sId, pPlaneswalker);
			go.AddComponent<EffectController>();
			pController.CardController = go.AddComponent<CardController>();
			pController.ManaController = go.AddComponent<ManaController>();
			pController.BattlefieldController = go.AddComponent<BattlefieldController>();
			pController.BattlefieldController.BattlefieldView = go.AddComponent<BattlefieldView>();
			pController.PlaneswalkerAbilityController = go.AddComponent<PlaneswalkerAbilityController>();
			if (bHuman)
			{
				pController.Selector = go.AddComponent<UserInputSelector>();
			}
			else
			{
				AIInputSelector pSelector = go.AddComponent<AIInputSelector>();
				pSelector.PlayerController = pController;
				pController.Selector = pSelector;
				go.AddComponent<AIInputController>();
			}
			return pController;
		}

		public bool IsHumanPlayer()
		{
			return _isHuman;
		}

		/// <summary>
		/// Records the player's inputs of the fight (the human player's only), to play them again
		/// </summary>
		public BaseGameInputRecorder GetInputRecorder()
		{
			return _inputRecorder;
		}

		public EffectController GetEffectController()
		{
			return GetComponent<EffectController>();
		}

		public void Lock()
		{
			_locked = true;
			UserInputController pInput = GetComponent<UserInputController>();
			if (pInput != null)
			{
				pInput.Disable();
			}
		}

		public void Unlock()
		{
			_locked = false;
			UserInputController pInput = GetComponent<UserInputController>();
			if (pInput != null)
			{
				pInput.Enable();
			}
		}

		public void InitFirstTurn()
		{
			Player.Phase = Phase.Idle;
			Player.SwapsRemaining = 0;
		}

		/// <summary>
		/// Upkeep: the turn's swap and land, then the abilities of its cards that trigger at the beginning of its upkeep
		/// </summary>
		public IEnumerator DoBeginTurn()
		{
			Lock();
			Player.Phase = Phase.Beginning;
			Player.SwapsRemaining = kSwapsPerTurn;
			Player.LandsRemaining = 1;

			CoreTask task = CoreTask.Wrap(GameController.DoTurnStepAbilities(this, TriggerType.OnBeginUpkeep));
			if (task.Prime())
			{
				yield return StartCoroutine(task);
			}
			task = CoreTask.Wrap(CardController.DoFillHand());
			if (task.Prime())
			{
				yield return StartCoroutine(task);
			}
		}

		public IEnumerator DoEnterMainPhase(bool bExtraSwap)
		{
			Player.Phase = Phase.Main;
			if (bExtraSwap)
			{
				Player.SwapsRemaining++;
			}
			// The cards of the hand that cast themselves, once ready
			foreach (Card pCard in Player.Hand.FindCards(c => c.Castable.IsAutoCastable))
			{
				if (GameController.IsGameOver)
				{
					yield break;
				}
				if (pCard.Location == LocationType.Hand && pCard.Castable.IsAutoCastable)
				{
					CoreTask task = CoreTask.Wrap(CardController.DoCastCard(pCard));
					if (task.Prime())
					{
						yield return StartCoroutine(task);
					}
					GameController.CheckGameOver();
				}
			}
		}

		public IEnumerator DoTakeDamage(DamageInstance pDamage, bool bExecuteOnTakeDamage, bool bCombatDamage = false, Action onExecutFinished = null)
		{
			Player.Health -= pDamage.FinalAmount;
			Player.DamageTaken += pDamage.FinalAmount;
			if (onExecutFinished != null)
			{
				onExecutFinished();
			}
			if (bExecuteOnTakeDamage && pDamage.DidTakeDamage)
			{
				AbilityEventData pEventData = new AbilityEventData();
				pEventData.SourceController = this;
				pEventData.TriggerController = this;
				CoreTask task = CoreTask.Wrap(GameController.DoTriggeredAbilities(pEventData, TriggerType.OnLoseLife));
				if (task.Prime())
				{
					yield return StartCoroutine(task);
				}
			}
		}

		public void Heal(int iAmount)
		{
			Player.Health += iAmount;
			CombatLog.Instance.LogLifeGained(Player, iAmount);
		}

		public void QueueStatsAnimation(IEnumerator animation)
		{
			if (animation != null)
			{
				StartCoroutine(animation);
			}
		}

		public void AnimateGainExperience(int iAmount)
		{
		}

		public void AnimateGainDevotion(ManaColor eColor)
		{
		}
	}
}
