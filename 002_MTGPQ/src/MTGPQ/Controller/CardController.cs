using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Lorrorio.Core;
using MTGPQ.Abilities;
using MTGPQ.Data;
using MTGPQ.Effects;
using MTGPQ.Model;
using MTGPQ.View;
namespace MTGPQ.Controller
{
	public class CardController : CoreMonoBehaviour
	{
		public const int kAscendPermanents = 5;

		public class BandingTarget
		{
			public Card Card;
			public int Reinforcements;
		}

		private Player m_pPlayer;
		private PlayerController m_pPlayerController;
		private CardStack m_pOutOfGame;
		private bool m_bAscended;

		public Player Player
		{
			get
			{
				if (m_pPlayer == null)
				{
					m_pPlayer = GetComponent<Player>();
				}
				return m_pPlayer;
			}
		}

		public PlayerController PlayerController
		{
			get
			{
				if (m_pPlayerController == null)
				{
					m_pPlayerController = GetComponent<PlayerController>();
				}
				return m_pPlayerController;
			}
		}

		public UGUICardHandViewBase CardHandView
		{
			get
			{
				UGUICardHandViewBase pView = GetComponent<UGUICardHandViewBase>();
				return pView != null ? pView : gameObject.AddComponent<UGUICardHandViewBase>();
			}
		}

		public UGUIMiniCardHandView MiniCardHandView
		{
			get
			{
				UGUIMiniCardHandView pView = GetComponent<UGUIMiniCardHandView>();
				return pView != null ? pView : gameObject.AddComponent<UGUIMiniCardHandView>();
			}
		}

		#region Library and hand

		public void CreateLibrary(List<string> lCardIds)
		{
			for (int i = 0; i < lCardIds.Count; i++)
			{
				Card pCard = CardFactory.CreateCard(lCardIds[i], PlayerController);
				if (pCard != null)
				{
					Player.AddToDeck(pCard);
				}
			}
			Player.Library.Shuffle();
		}

		public Card GetCard(string sCardId)
		{
			CardStack[] vZones = { Player.Hand, Player.Battlefield.Creatures, Player.Battlefield.Supports, Player.Library, Player.Graveyard, Player.Exile };
			for (int i = 0; i < vZones.Length; i++)
			{
				Card pCard = vZones[i].FindCard(sCardId);
				if (pCard != null)
				{
					return pCard;
				}
			}
			return null;
		}

		public IEnumerator DoDrawStartingHand()
		{
			for (int i = 0; i < Constants.kMaxHandSize; i++)
			{
				CoreTask pTask = CoreTask.Wrap(DoDrawCard(null, false));
				if (pTask.Prime())
				{
					yield return StartCoroutine(pTask);
				}
			}
		}

		public IEnumerator DoFillHand()
		{
			while (Player.Hand.Count < Constants.kMaxHandSize)
			{
				int iCount = Player.Hand.Count;
				CoreTask pTask = CoreTask.Wrap(DoDrawCard());
				if (pTask.Prime())
				{
					yield return StartCoroutine(pTask);
				}
				if (Player.Hand.Count <= iCount)
				{
					yield break;
				}
			}
		}

		public IEnumerator DoDrawCard(Card pCard = null, bool bTriggerDraw = true, AbilityEventData pSourceEventData = null)
		{
			if (pCard == null)
			{
				if (Player.Library.Count == 0)
				{
					Player.GenerateLibraryCards(true);
				}
				pCard = Player.Library.GetFirst();
			}
			if (pCard == null)
			{
				yield break;
			}
			pCard.Mana.Clear();
			Player.MoveCardToHand(pCard);
			CombatLog.Instance.LogCardDrawn(Player, pCard);
			if (bTriggerDraw)
			{
				AbilityEventData pEventData = CreateEventData(pCard, pSourceEventData);
				CoreTask pTask = CoreTask.Wrap(GameController.Instance.DoTriggeredAbilities(pEventData, TriggerType.OnDrawCard));
				if (pTask.Prime())
				{
					yield return StartCoroutine(pTask);
				}
			}
		}

		public IEnumerator DoShuffleLibrary()
		{
			Player.Library.Shuffle();
			yield break;
		}

		public IEnumerator DoDiscardCard(TargetPriority ePriority, bool bKeepMana)
		{
			if (Player.Hand.Count == 0)
			{
				yield break;
			}
			Card pCard;
			switch (ePriority)
			{
			case TargetPriority.LastToFirst:
				pCard = Player.Hand.GetLast();
				break;
			case TargetPriority.Random:
				pCard = Player.Hand.GetIndex(GameController.Instance.GetRandomScopeBattle().Range(0, Player.Hand.Count));
				break;
			default:
				pCard = Player.Hand.GetFirst();
				break;
			}
			CoreTask pTask = CoreTask.Wrap(DoDiscardCard(pCard, true, bKeepMana));
			if (pTask.Prime())
			{
				yield return StartCoroutine(pTask);
			}
		}

		public IEnumerator DoDiscardCard(Card pCard, bool bTriggerDiscard, bool bKeepMana)
		{
			if (!bKeepMana)
			{
				pCard.Mana.Clear();
			}
			pCard.OnDiscard.Invoke();
			pCard.Owner.Player.MoveCardToGraveyard(pCard, StackPosition.Last);
			if (bTriggerDiscard)
			{
				AbilityEventData pEventData = CreateEventData(pCard, null);
				CoreTask pTask = CoreTask.Wrap(GameController.Instance.DoTriggeredAbilities(pEventData, TriggerType.OnDiscardCard, true));
				if (pTask.Prime())
				{
					yield return StartCoroutine(pTask);
				}
				pTask = CoreTask.Wrap(GameController.Instance.DoTriggeredAbilities(pEventData, TriggerType.OnPostDiscardCard));
				if (pTask.Prime())
				{
					yield return StartCoroutine(pTask);
				}
			}
		}

		#endregion

		#region Casting

		public IEnumerator DoCastCard(Card pCard, bool bAnimate = true, bool bDoCastAbility = true, bool bDoEnterBattlefield = true, int iReinforcementCount = 0)
		{
			bool bFromHand = pCard.Location == LocationType.Hand;
			if (bFromHand && pCard.HasEffect<Uncastable>())
			{
				yield break;
			}
			if (bFromHand)
			{
				pCard.Mana.Clear();
				CombatLog.Instance.LogCardCast(Player, pCard);
			}
			pCard.Controller = PlayerController;

			if (pCard.IsCreature || pCard.IsSupport)
			{
				Player.Battlefield.AddCard(pCard);
				if (!bFromHand)
				{
					CombatLog.Instance.LogCardSummon(Player, pCard);
				}
				Creature pCreature = pCard.GetComponent<Creature>();
				if (pCreature != null)
				{
					pCreature.OnEnterBattlefield();
				}
				Support pSupport = pCard.GetComponent<Support>();
				if (pSupport != null)
				{
					pSupport.Stats.ResetSupportShield();
					pSupport.ResetCountdown();
					pSupport.SetActive(true);
				}
				if (iReinforcementCount > 0)
				{
					AddReinforcements(pCard, iReinforcementCount);
				}
			}
			else
			{
				Player.Staging.AddCard(pCard);
			}

			AbilityEventData pEventData = CreateEventData(pCard, null);
			pEventData.CastCardTrigger = bFromHand;
			if (bDoCastAbility)
			{
				CoreTask pTask = CoreTask.Wrap(GameController.Instance.DoTriggeredAbilities(pEventData, TriggerType.OnCastCard, true));
				if (pTask.Prime())
				{
					yield return StartCoroutine(pTask);
				}
			}
			if (bDoEnterBattlefield && pCard.Location == LocationType.Battlefield)
			{
				CoreTask pTask = CoreTask.Wrap(GameController.Instance.DoTriggeredAbilities(pEventData, TriggerType.OnEnterBattlefield, true));
				if (pTask.Prime())
				{
					yield return StartCoroutine(pTask);
				}
				if (pCard.HasType(CardType.Enchantment))
				{
					pTask = CoreTask.Wrap(GameController.Instance.DoTriggeredAbilities(pEventData, TriggerType.OnConstellation, true));
					if (pTask.Prime())
					{
						yield return StartCoroutine(pTask);
					}
				}
			}
			if (pCard.Location == LocationType.Staging)
			{
				pCard.Owner.Player.MoveCardToGraveyard(pCard, StackPosition.Last);
			}
			if (!m_bAscended && IsAscendActive())
			{
				CoreTask pTask = CoreTask.Wrap(GameController.Instance.DoTriggeredAbilities(CreateEventData(null, null), TriggerType.OnAscend));
				if (pTask.Prime())
				{
					yield return StartCoroutine(pTask);
				}
			}
			if (bFromHand)
			{
				CoreTask pTask = CoreTask.Wrap(GameController.Instance.DoTriggeredAbilities(pEventData, TriggerType.OnPostCastCard));
				if (pTask.Prime())
				{
					yield return StartCoroutine(pTask);
				}
			}

			CoreTask pStaticTask = CoreTask.Wrap(GameController.Instance.DoStaticAbilities());
			if (pStaticTask.Prime())
			{
				yield return StartCoroutine(pStaticTask);
			}
			CoreTask pDestroyTask = CoreTask.Wrap(GameController.Instance.DoDiscardDestoyedCreatures());
			if (pDestroyTask.Prime())
			{
				yield return StartCoroutine(pDestroyTask);
			}
		}

		public void AddReinforcements(Card pCard, int iCount)
		{
			EffectController pEffects = pCard.GetEffectController();
			object pSource = pEffects.GetCustomSource(pCard, typeof(Reinforced));
			Reinforced pReinforced = pEffects.GetOrAddEffect<Reinforced>(PlayerController, pCard, pSource, DurationType.Permanent, 0, false);
			pReinforced.ReinforceCount += iCount;
			if (pCard.IsSupport)
			{
				pCard.GetComponent<Stats>().AddSupportShield(iCount);
			}
			CombatLog.Instance.LogCardGainReinforcement(Player, pCard, iCount);
		}

		public bool IsAscendActive()
		{
			if (!m_bAscended && Player.Battlefield.GetCards().Count >= kAscendPermanents)
			{
				m_bAscended = true;
			}
			return m_bAscended;
		}

		// A vanguard on the battlefield uses its ability number iIndex (already started; the task ends when it has resolved)
		public CoreTask DoActivateCardAbility(Card pCard, int iIndex)
		{
			CoreTask pTask = CoreTask.Wrap(DoActivateCardAbilityRoutine(pCard, iIndex));
			if (pTask.Prime())
			{
				StartCoroutine(pTask);
			}
			return pTask;
		}

		// The ability's cost changes the vanguard's shield, which can't go below zero; the card's abilities of that index resolve,
		// then those that follow on the outcome (the card's own and those of the cards that react to a vanguard's ability)
		private IEnumerator DoActivateCardAbilityRoutine(Card pCard, int iIndex)
		{
			Stats pStats = pCard.GetComponent<Stats>();
			int iShieldModify = pCard.Data.GetPreProcessedDataInt("VanguardShieldModify" + iIndex, 0);
			if (pCard.IsDisabled || pStats.SupportShield + iShieldModify < 0)
			{
				yield break;
			}
			pCard.SetSelectedAbilityIndex(iIndex);
			pStats.AddSupportShield(iShieldModify);

			CoreTask pTask = CoreTask.Wrap(GameController.Instance.TutorialController.OnActivateCardAbility(pCard));
			if (pTask.Prime())
			{
				yield return StartCoroutine(pTask);
			}
			AbilityEventData pEventData = CreateEventData(pCard, null);
			pEventData.SelectedOption = iIndex;
			AbilityRunner pRunner = new AbilityRunner(pEventData, TriggerType.OnCardAbilityActivated, TriggerTiming.After, SourceType.This);
			pTask = CoreTask.Wrap(pRunner.DoExecute(GameController.Instance.LoopPreventionSystem, PlayerController.Selector));
			if (pTask.Prime())
			{
				yield return StartCoroutine(pTask);
			}
			pEventData.SelectionStatus = pRunner.SelectionStatus;
			pTask = CoreTask.Wrap(GameController.Instance.DoTriggeredAbilities(pEventData, TriggerType.OnCardAbilityActivated));
			if (pTask.Prime())
			{
				yield return StartCoroutine(pTask);
			}
			pTask = CoreTask.Wrap(GameController.Instance.TutorialController.OnPostActivateCardAbility(pCard));
			if (pTask.Prime())
			{
				yield return StartCoroutine(pTask);
			}
		}

		public IEnumerator DoSwapCardSlots(string sCardId, int iIndex)
		{
			Player.Hand.SetCardIndex(sCardId, iIndex);
			UpdateView(true);
			yield break;
		}

		public bool HasReadyToCastCardsOfType(List<CardType> lTypes)
		{
			return HasReadyToCastCardsOfType(Player.Hand, lTypes);
		}

		public bool HasReadyToCastCardsOfTypeInGraveyard(List<CardType> lTypes)
		{
			return HasReadyToCastCardsOfType(Player.Graveyard, lTypes);
		}

		public Card HasAwakenReadyToCast()
		{
			List<Card> lCards = Player.Hand.GetCards();
			for (int i = 0; i < lCards.Count; i++)
			{
				Card pCard = lCards[i];
				if (pCard.HasEvergreen(EvergreenType.Awaken) && pCard.Castable != null && pCard.Castable.IsReadyToCast
					&& pCard.Mana.Data != null && pCard.Mana.Accumulated.Awaken >= pCard.Mana.Data.Awaken)
				{
					return pCard;
				}
			}
			return null;
		}

		private static bool HasReadyToCastCardsOfType(CardStack pStack, List<CardType> lTypes)
		{
			List<Card> lCards = pStack.GetCards();
			for (int i = 0; i < lCards.Count; i++)
			{
				if (lCards[i].ContainsAnyType(lTypes) && lCards[i].Castable != null && lCards[i].Castable.IsReadyToCast)
				{
					return true;
				}
			}
			return false;
		}

		#endregion

		#region Banding

		public static void GetSlaveBandingCard(Card pMaster, ref List<BandingTarget> lTargets)
		{
			if (lTargets == null)
			{
				lTargets = new List<BandingTarget>();
			}
			BandingEffect[] vBandings = pMaster.GetComponents<BandingEffect>();
			List<Creature> lCreatures = pMaster.Controller.BattlefieldController.GetCreatures();
			for (int i = 0; i < lCreatures.Count; i++)
			{
				Card pCard = lCreatures[i].Card;
				if (pCard == pMaster || lCreatures[i].IsDestroyed || lTargets.Exists(t => t.Card == pCard))
				{
					continue;
				}
				for (int j = 0; j < vBandings.Length; j++)
				{
					if (pCard.ContainsAnySubType(vBandings[j].SubTypes))
					{
						lTargets.Add(new BandingTarget { Card = pCard, Reinforcements = 1 });
						break;
					}
				}
			}
		}

		public static IEnumerator ExileBandingCards(CardController pCardController, List<BandingTarget> lTargets)
		{
			for (int i = 0; lTargets != null && i < lTargets.Count; i++)
			{
				Card pCard = lTargets[i].Card;
				CoreTask pTask = CoreTask.Wrap(pCard.Owner.CardController.DoMoveCardToExile(pCard, pCardController.PlayerController));
				if (pTask.Prime())
				{
					yield return pCardController.StartCoroutine(pTask);
				}
			}
		}

		public static IEnumerator ReinforceBandingCards(Card pMaster, List<BandingTarget> lTargets)
		{
			int iCount = 0;
			for (int i = 0; lTargets != null && i < lTargets.Count; i++)
			{
				iCount += lTargets[i].Reinforcements;
			}
			if (iCount > 0)
			{
				pMaster.Controller.CardController.AddReinforcements(pMaster, iCount);
			}
			yield break;
		}

		#endregion

		#region Moving cards

		public IEnumerator DoDiscardCreature(Creature pCreature)
		{
			PlayerController pKiller = pCreature.LastDamageSourceController;
			CombatLog.Instance.LogCreatureDestroyed(pCreature.Card.Owner.Player, pCreature, pKiller != null ? pKiller.Player : null, pCreature.LastDamageSourceCard);
			CoreTask pTask = CoreTask.Wrap(DoMoveCardToGraveyard(pCreature.Card, StackPosition.Last, true, true));
			if (pTask.Prime())
			{
				yield return StartCoroutine(pTask);
			}
		}

		public IEnumerator DoMoveCardToGraveyard(Card pCard, StackPosition ePosition, bool bTrigger = true, bool bDestroyEffects = true)
		{
			LocationType eFrom = pCard.Location;
			bool bWasCreature = eFrom == LocationType.Battlefield && pCard.IsCreature;
			bool bWasSupport = eFrom == LocationType.Battlefield && pCard.IsSupport;
			CoreTask pTask = CoreTask.Wrap(DoLeaveBattlefield(pCard, bDestroyEffects));
			if (pTask.Prime())
			{
				yield return StartCoroutine(pTask);
			}
			pCard.Owner.Player.MoveCardToGraveyard(pCard, ePosition);
			if (!bTrigger)
			{
				yield break;
			}
			AbilityEventData pEventData = CreateEventData(pCard, null);
			if (bWasCreature)
			{
				pTask = CoreTask.Wrap(GameController.Instance.DoTriggeredAbilities(pEventData, TriggerType.OnCreatureDie, true));
				if (pTask.Prime())
				{
					yield return StartCoroutine(pTask);
				}
			}
			else if (bWasSupport)
			{
				pTask = CoreTask.Wrap(GameController.Instance.DoTriggeredAbilities(pEventData, TriggerType.OnSupportDestroyed, true));
				if (pTask.Prime())
				{
					yield return StartCoroutine(pTask);
				}
			}
			foreach (TriggerType eTrigger in new[] { TriggerType.OnEnterGraveyard, TriggerType.OnEnterGraveyardFromAnywhere, TriggerType.OnPostEnterGraveyardFromAnywhere })
			{
				pTask = CoreTask.Wrap(GameController.Instance.DoTriggeredAbilities(pEventData, eTrigger, true));
				if (pTask.Prime())
				{
					yield return StartCoroutine(pTask);
				}
			}
		}

		public IEnumerator DoMoveCardToLibrary(Card pCard, StackPosition ePosition)
		{
			CoreTask pTask = CoreTask.Wrap(DoLeaveBattlefield(pCard, true));
			if (pTask.Prime())
			{
				yield return StartCoroutine(pTask);
			}
			pCard.Mana.Clear(true);
			pCard.Owner.Player.MoveCardToLibrary(pCard, ePosition);
		}

		public IEnumerator DoMoveCardToHand(Card pCard, bool bKeepMana = false, bool bTriggerFetch = true)
		{
			CoreTask pTask = CoreTask.Wrap(DoLeaveBattlefield(pCard, true));
			if (pTask.Prime())
			{
				yield return StartCoroutine(pTask);
			}
			if (!bKeepMana)
			{
				pCard.Mana.Clear();
			}
			pCard.Owner.Player.MoveCardToHand(pCard);
			if (bTriggerFetch)
			{
				pTask = CoreTask.Wrap(GameController.Instance.DoTriggeredAbilities(CreateEventData(pCard, null), TriggerType.OnPostFetchCard));
				if (pTask.Prime())
				{
					yield return StartCoroutine(pTask);
				}
			}
		}

		public IEnumerator DoMoveCardToExile(Card pCard, PlayerController pSourceController, Card pSourceCard = null, bool bSkipTriggers = false, bool bForce = false)
		{
			if (pCard.HasCantBeExiled && !bForce)
			{
				yield break;
			}
			AbilityEventData pEventData = CreateEventData(pCard, null);
			pEventData.ContextController = pSourceController;
			pEventData.ContextCard = pSourceCard;
			CoreTask pTask;
			if (!bSkipTriggers)
			{
				pTask = CoreTask.Wrap(GameController.Instance.DoTriggeredAbilities(pEventData, TriggerType.OnIsAboutToBeExiled, true));
				if (pTask.Prime())
				{
					yield return StartCoroutine(pTask);
				}
			}
			pTask = CoreTask.Wrap(DoLeaveBattlefield(pCard, true));
			if (pTask.Prime())
			{
				yield return StartCoroutine(pTask);
			}
			pCard.Mana.Clear(true);
			pCard.Owner.Player.MoveCardToExile(pCard);
			if (!bSkipTriggers)
			{
				pTask = CoreTask.Wrap(GameController.Instance.DoTriggeredAbilities(pEventData, TriggerType.OnExiled, true));
				if (pTask.Prime())
				{
					yield return StartCoroutine(pTask);
				}
			}
		}

		public IEnumerator DoMoveCardToOutOfGame(Card pCard, bool bDestroy)
		{
			CoreTask pTask = CoreTask.Wrap(DoLeaveBattlefield(pCard, true));
			if (pTask.Prime())
			{
				yield return StartCoroutine(pTask);
			}
			if (m_pOutOfGame == null)
			{
				m_pOutOfGame = new GameObject("OutOfGame").AddComponent<CardStack>();
				m_pOutOfGame.transform.SetParent(transform);
			}
			pCard.PreviousLocation = pCard.Location;
			m_pOutOfGame.AddCard(pCard);
			pCard.Location = LocationType.OutOfGame;
			if (bDestroy)
			{
				Destroy(pCard.gameObject);
			}
		}

		public IEnumerator DoClearCard(Card pCard, bool bClearStoredMana, bool bClearEffects)
		{
			pCard.Mana.Clear(bClearStoredMana);
			Stats pStats = pCard.GetComponent<Stats>();
			pStats.Heal();
			pStats.ResetCounters();
			pStats.ResetSupportShield();
			EffectController pEffects = pCard.GetEffectController();
			CoreTask pTask = CoreTask.Wrap(pEffects.DoDestroyPermanentEffects());
			if (pTask.Prime())
			{
				yield return StartCoroutine(pTask);
			}
			if (bClearEffects)
			{
				List<PlayerController> lControllers = GameController.Instance.GetPlayerControllers();
				for (int i = 0; i < lControllers.Count; i++)
				{
					pTask = CoreTask.Wrap(pEffects.DoDestroyUntilEndOfTurnEffects(lControllers[i], true));
					if (pTask.Prime())
					{
						yield return StartCoroutine(pTask);
					}
					pTask = CoreTask.Wrap(pEffects.DoDestroyUntilBeginningOfTurnEffects(lControllers[i], true));
					if (pTask.Prime())
					{
						yield return StartCoroutine(pTask);
					}
				}
			}
		}

		public IEnumerator DoClearCardMana(Card pCard)
		{
			pCard.Mana.Clear(true);
			yield break;
		}

		private IEnumerator DoLeaveBattlefield(Card pCard, bool bDestroyEffects)
		{
			if (pCard.Location != LocationType.Battlefield)
			{
				yield break;
			}
			if (bDestroyEffects)
			{
				List<EffectController> lEffectControllers = new List<EffectController>(EffectController.GetAllEffectControllers());
				for (int i = 0; i < lEffectControllers.Count; i++)
				{
					CoreTask pTask = CoreTask.Wrap(lEffectControllers[i].DestroyPermanentEffects(pCard));
					if (pTask.Prime())
					{
						yield return StartCoroutine(pTask);
					}
				}
				CoreTask pOwnTask = CoreTask.Wrap(pCard.GetEffectController().DoDestroyPermanentEffects());
				if (pOwnTask.Prime())
				{
					yield return StartCoroutine(pOwnTask);
				}
			}
			Stats pStats = pCard.GetComponent<Stats>();
			pStats.Heal();
			pStats.ResetCounters();
			Support pSupport = pCard.GetComponent<Support>();
			if (pSupport != null)
			{
				pSupport.SetActive(false);
			}
			pCard.Controller = pCard.Owner;
		}

		#endregion

		// Whether the card's cast abilities find their targets now, kept on its Castable for its view and the conditions that read it
		public void CheckValidTarget(Card pCard)
		{
			pCard.Castable.HasValidTarget = HasValidTarget(pCard, TriggerType.OnCastCard, 0);
		}

		public bool HasValidTarget(Card pCard, TriggerType eTriggerType, int iAbilityIndex)
		{
			return new AbilityRunner(CreateEventData(pCard, null), eTriggerType).HasValidTarget(PlayerController.Selector, eTriggerType, iAbilityIndex);
		}

		public void UpdateView(bool bAnimate = false)
		{
		}

		public void LoadCardArt(Card pCard)
		{
		}

		public IEnumerator AnimatePlaneswalkerState(PlaneswalkerState eState, bool bRemove)
		{
			yield break;
		}

		private AbilityEventData CreateEventData(Card pCard, AbilityEventData pSourceEventData)
		{
			AbilityEventData pEventData = new AbilityEventData();
			pEventData.SourceCard = pCard;
			pEventData.SourceController = PlayerController;
			pEventData.TriggerCard = pCard;
			pEventData.TriggerController = PlayerController;
			if (pSourceEventData != null)
			{
				pEventData.ContextCard = pSourceEventData.SourceCard;
				pEventData.ContextController = pSourceEventData.SourceController;
			}
			return pEventData;
		}
	}
}
