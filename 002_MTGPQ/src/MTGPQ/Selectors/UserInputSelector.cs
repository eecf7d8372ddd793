using System.Collections;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Events;
using MTGPQ.Model;

namespace MTGPQ.Selectors
{
	/// <summary>
	/// The human player's selector: a selection stays active until the player's views send the target chosen (or a cancel) through its events
	/// </summary>
	public class UserInputSelector : SelectorBase, ITargetSelectionEventDispatcher
	{
		private SelectTargetCreatureEvent _onSelectTargetCreature = new SelectTargetCreatureEvent();
		private SelectTargetItemEvent _onSelectTargetItem = new SelectTargetItemEvent();
		private SelectTargetPlayerEvent _onSelectTargetPlayer = new SelectTargetPlayerEvent();
		private SelectTargetCardEvent _onSelectTargetCard = new SelectTargetCardEvent();
		private CancelSelectTargetEvent _onCancelSelectTarget = new CancelSelectTargetEvent();

		public SelectTargetCreatureEvent onSelectTargetCreature { get { return _onSelectTargetCreature; } }
		public SelectTargetItemEvent onSelectTargetItem { get { return _onSelectTargetItem; } }
		public SelectTargetPlayerEvent onSelectTargetPlayer { get { return _onSelectTargetPlayer; } }
		public SelectTargetCardEvent onSelectTargetCard { get { return _onSelectTargetCard; } }
		public CancelSelectTargetEvent OnCancelSelectTarget { get { return _onCancelSelectTarget; } }

		/// <summary>
		/// The player confirms by choosing the card being cast, or cancels
		/// </summary>
		public override IEnumerator DoShowConfirmationPopup(SelectionRequest request, string title, string description, string planeswalkerAbilityTitle, Card sourceCard, PlayerController controller, ActionData actionData)
		{
			request.Status = SelectionStatus.Active;
			_onSelectTargetCard.AddListener(card =>
			{
				if (card == sourceCard)
				{
					request.ConfirmedCasting = true;
					request.Status = SelectionStatus.Success;
				}
			});
			_onCancelSelectTarget.AddListener(() => Cancel(request));
			yield return request.Wait();
			RemoveListeners();
		}

		protected override IEnumerator DoSelectOne(SelectionRequest pRequest, FilterData pFilterData, PlayerController pPlayerController, Card pCard, ActionData pActionData, bool bExcludeSelf, int iMinPickValue, int iMaxPickValue, int iNumCardsToPick, bool bCancelable, string sTitle, string sDescription, string sPlaneswalkerAbilityTitle, bool bCharmedCreatureSelectable)
		{
			pRequest.Status = SelectionStatus.Active;
			_onSelectTargetCreature.AddListener(creature => Select(pRequest, () => pRequest.Creatures.Add(creature)));
			_onSelectTargetItem.AddListener(support => Select(pRequest, () => pRequest.Supports.Add(support)));
			_onSelectTargetPlayer.AddListener(player => Select(pRequest, () => pRequest.Players.Add(player.GetComponent<PlayerController>())));
			_onSelectTargetCard.AddListener(card => Select(pRequest, () => pRequest.Cards.Add(card)));
			if (bCancelable)
			{
				_onCancelSelectTarget.AddListener(() => Cancel(pRequest));
			}
			yield return pRequest.Wait();
			RemoveListeners();
		}

		protected override IEnumerator DoPickOne(SelectionRequest pRequest, FilterData pFilterData, PlayerController pPlayerController, Card pCard, ActionData pActionData, int iMinPickValue, int iMaxPickValue, int iNumCardsToPick, bool bCancelable, string sTitle, string sDescription, string sPlaneswalkerAbilityTitle)
		{
			return DoSelectOne(pRequest, pFilterData, pPlayerController, pCard, pActionData, false, iMinPickValue, iMaxPickValue, iNumCardsToPick, bCancelable, sTitle, sDescription, sPlaneswalkerAbilityTitle, false);
		}

		private static void Select(SelectionRequest pRequest, System.Action addTarget)
		{
			addTarget();
			pRequest.Status = SelectionStatus.Success;
		}

		private static void Cancel(SelectionRequest pRequest)
		{
			pRequest.Canceled = true;
			pRequest.Status = SelectionStatus.Canceled;
		}

		private void RemoveListeners()
		{
			_onSelectTargetCreature.RemoveAllListeners();
			_onSelectTargetItem.RemoveAllListeners();
			_onSelectTargetPlayer.RemoveAllListeners();
			_onSelectTargetCard.RemoveAllListeners();
			_onCancelSelectTarget.RemoveAllListeners();
		}
	}
}
