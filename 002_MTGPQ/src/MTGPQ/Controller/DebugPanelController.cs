/*
 * Drives an in-game debug panel. Each frame it prints loop-prevention timing when a game
 * controller exists, and opening the panel fills the player and opponent card rows from each base
 * deck. Cast requests, from the rows or ClearBoard, go into a FIFO queue; only the request that
 * finds the queue empty starts a coroutine, which casts cards in order through the owner's card
 * controller and removes each only after its cast finishes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Lorrorio.Core;
using MTGPQ.Data;
using MTGPQ.Effects;
using MTGPQ.LoopPrevention;
using MTGPQ.Model;
using MTGPQ.Utilities;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace MTGPQ.Controller {
	public class DebugPanelController : MonoBehaviour {

		[SerializeField] private GameObject m_pDebugPanelOptions = null;

		/// <summary>
		/// Row counts are fixed in the inspector; rows beyond the deck size are hidden and deck
		/// cards beyond the row count get no row.
		/// </summary>
		[SerializeField] private List<CardDebug> m_lPlayerCardDebugs = new List<CardDebug>();
		[SerializeField] private List<CardDebug> m_lOpponentCardDebugs = new List<CardDebug>();


		[Header("Loop Prevention System")]
		[SerializeField] private Text m_pTotalTurnTimeText = null;
		[SerializeField] private Text m_pRemainingTurnTimeText = null;
		[SerializeField] private Text m_pNextBonusTurnTimeText = null;
		[SerializeField] private Text m_pCountdownRunningText = null;
		[SerializeField] private Text m_pRemoveExtraSwapLabelText = null;

		private static Coroutine m_pCastingCardCoroutine = null; 

		/// <summary>
		/// The head of the queue is the card currently being cast; the Count == 1 check in CastCard
		/// relies on it staying queued until its cast completes.
		/// </summary>
		private Queue<Card> m_pCardsToCast = new Queue<Card>();

		protected virtual void Update()
		{
			if (GameController.Instance != null)
			{
				var pLoopPreventionSystem = GameController.Instance.LoopPreventionSystem;
				// The debugger wrapper is used only to read the extra swap count for the label.
				var pDebugger = new LoopPreventionSystem.LoopPreventionDebugger(pLoopPreventionSystem);

				if (pLoopPreventionSystem != null)
				{
					m_pTotalTurnTimeText.text = "Total Turn Time: " + (pLoopPreventionSystem.GetTotalTurnTime());
					// Formatted to two decimals, e.g. 3.14159 shows as "3.14".
					m_pRemainingTurnTimeText.text = "Remaining Turn Time: " + (pLoopPreventionSystem.GetRemainingTurnTime().ToString("0.00"));
					var sIsRunning = pLoopPreventionSystem.IsCountdownRunning() ? "Yes" : "No";
					m_pCountdownRunningText.text = "Countdown Running: " + sIsRunning;
					m_pRemoveExtraSwapLabelText.text = "Remove Extra Swap (" + (pDebugger.GetNumExtraSwaps()) + ")";
				}
			}
		}

		public void ToggleDebugPanel() {
			// The rows are filled only when this toggle opens the panel, not when it closes it.
			m_pDebugPanelOptions.SetActive(!m_pDebugPanelOptions.activeSelf);

			if (m_pDebugPanelOptions.activeSelf &&
				GameController.Instance != null) {

				var pHumanPlayer = GameController.Instance.GetHumanPlayer();
				if (pHumanPlayer != null) {
					DrawDeck(pHumanPlayer, m_lPlayerCardDebugs);
				}

				var pAIPlayer = GameController.Instance.GetAIPlayer();
				if (pAIPlayer != null) {
					DrawDeck(pAIPlayer, m_lOpponentCardDebugs);
				}
			}
		}

		private void DrawDeck(PlayerController pPlayerController, List<CardDebug> lCardDebugs) {
			var pLibrary = pPlayerController.Player.Library;
			var lCards = pPlayerController.Player.BaseDeck;
			// Example: 5 rows and 3 deck cards initialize rows 0 to 2 and hide rows 3 and 4. Each
			// row needs a CanvasGroup component.
			for (var i = 0; i < lCardDebugs.Count; i++) {
				var pCardDebug = lCardDebugs[i];
				var pCanvasGroup = pCardDebug.GetComponent<CanvasGroup>();
				if (i < lCards.Count) {
					pCanvasGroup.alpha = 1.0f;
					pCanvasGroup.interactable = true;

					var pCard = lCards[i];
					pCardDebug.Initialize(this, pCard);
				}
				else {
					// Hiding through the CanvasGroup leaves the row's GameObject active, so a row
					// bound earlier keeps running its Update.
					pCanvasGroup.alpha = 0.0f;
					pCanvasGroup.interactable = false;
				}
			}
		}

		public void ClearBoard() {
			var sResourceName = "Clear Board";
			var pCard = CardSerializer.CreateCardFromFile(sResourceName);
			if (pCard != null &&
				GameController.Instance != null) {
				// The loaded card is owned by whichever player's turn it currently is.
				pCard.Owner = GameController.Instance.GetCurrentPlayerController();
				CastCard(pCard, Input.GetKey(KeyCode.LeftControl));
			}
		}

		public CoreTask CastCard(Card pCard, bool bGiveHaste) {
			CoreTask pCastingTask = null;

			// Haste is permanent, and the human player is passed as the effect's first argument
			// whatever the card's owner.
			if (bGiveHaste) {
				var pEffectController = pCard.GetEffectController();
				if (pEffectController != null) {
					var pPlayerController = GameController.Instance.GetHumanPlayer();
					pEffectController.GetOrAddEffect<Haste>(pPlayerController, pCard, pCard, DurationType.Permanent, 0, false);
				}
			}

			m_pCardsToCast.Enqueue(pCard);

			// Only a call that finds the queue empty starts the loop; later calls are picked up by
			// the running coroutine and return null, so only the call that starts the loop gets a
			// task.
			if (m_pCardsToCast.Count == 1) {
				pCastingTask = CoreTask.Wrap(CastCards());
				m_pCastingCardCoroutine = CoroutineHelper.Instance.StartCoroutine(pCastingTask);
			}

			// Recorded on every call, including casts that only join the queue.
			GameDebugUtils.GetInputRecorder().CastCard(pCard.Owner.Player.Id, pCard.name, bGiveHaste);

			return pCastingTask;
		}

		private IEnumerator CastCards() {
			while (m_pCardsToCast.Count > 0) {
				// Peek instead of Dequeue keeps the queue non-empty during the cast, which stops
				// CastCard from starting a second loop.
				var pCard = m_pCardsToCast.Peek();
				if (pCard == null) {
					yield break;
				}

				// Tokens are cast with the third argument false, so their cast-card ability is not
				// run.
				var bDoCastCardAbility = !pCard.IsToken;
				yield return CoroutineHelper.Instance.StartCoroutine(pCard.Owner.CardController.DoCastCard(pCard, true, bDoCastCardAbility, true));

				m_pCardsToCast.Dequeue();
			}
		}
	}
}
