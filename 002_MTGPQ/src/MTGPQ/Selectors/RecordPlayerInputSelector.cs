/*
 * Answers selection requests through a UserInputRecordPlayerController instead of AI or on-screen
 * UI. Every select-one or pick-one request goes through DoShowConfirmationPopup. That method
 * passes the request to the input controller each frame until it is confirmed or no longer active,
 * then stores the result in SelectionCache. DoPickOne sets m_pRequestRest before delegating, which
 * is what makes a pick-one record its chosen cards; the field is cleared after each request.
 */
using Lorrorio.Core;
using MTGPQ.BattleTest;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Model;
using System.Collections;

namespace MTGPQ.Selectors
{
	public class RecordPlayerInputSelector : SelectorBase
	{
		private UserInputRecordPlayerController m_pInputController;

		public PlayerController PlayerController { get; set; }

		/// <summary>
		/// Non-null only between DoPickOne and the end of the popup coroutine it leads to.
		/// </summary>
		protected SelectionRequest m_pRequestRest;

		protected void Awake()
		{

		}
		
		protected override void Start()
		{
			base.Start();
		}

		public override void Show()
		{
			base.Show();
		}

		public override void Hide()
		{
			base.Hide();
		}

		public override IEnumerator DoShowConfirmationPopup(SelectionRequest request, 
			string title, 
			string description, 
			string planeswalkerAbilityTitle, 
			Card sourceCard, 
			PlayerController controller,
			ActionData actionData)
		{
			bool bFinished = false;

			do
			{
				// Waits a frame before the first check, so even a request that is already
				// confirmed takes one frame.
				yield return null;

				GetInputController().SetSelectionRequest(request, m_pRequestRest);

				if (request.ConfirmedCasting)
				{
					bFinished = true;
				}
				else if (!request.IsActive)
				{
					bFinished = true;
				}

			} while (!bFinished);

			// Stored only when the rest set holds targets. The chosen set copies only the
			// request's cards, not its creatures, supports or players.
			if (m_pRequestRest != null && m_pRequestRest.TotalTargets > 0)
			{
				// Set ALL the information that would be chosen already
				SingletonBehaviour<SelectionCache>.Instance.LastPickOneRestSelection = m_pRequestRest;

				var selectedTarget = new SelectionRequest();
				selectedTarget.Cards.AddRange(request.Cards);

				SingletonBehaviour<SelectionCache>.Instance.LastPickOneTargetSelection = selectedTarget;
			}

			// Written for every request, pick-one or not, as the request object itself rather than
			// a copy.
			SingletonBehaviour<SelectionCache>.Instance.LastSelectOneTargetSelection = request;

			if (_selectionRequest == null)
			{
				_selectionRequest = new SelectionRequest();
			}

			// _selectionRequest is inherited from SelectorBase. It is created on demand here so
			// that the last status can be mirrored into it.
			_selectionRequest.Status = request.Status;

			m_pRequestRest = null;

			yield break;
		}

		protected override IEnumerator DoSelectOne(
			SelectionRequest pRequest,
			FilterData pFilterData,
			PlayerController pPlayerController,
			Card pCard,
			ActionData pActionData,
			bool bExcludeSelf,
			int iMinPickValue,
			int iMaxPickValue,
			int iNumCardsToPick,
			bool bCancelable,
			string sTitle,
			string sDescription,
			string sPlaneswalkerAbilityTitle,
			bool bCharmedCreatureSelectable)
		{
			// The filter and pick parameters go unused; the returned iterator is the popup
			// coroutine itself.
			return DoShowConfirmationPopup(pRequest, string.Empty, string.Empty, string.Empty, pCard, pPlayerController, pActionData);
		}

		protected override IEnumerator DoPickOne(
			SelectionRequest pRequest, 
			FilterData pFilterData, 
			PlayerController pPlayerController, 
			Card pCard, 
			ActionData pActionData, 
			int iMinPickValue, 
			int iMaxPickValue, 
			int iNumCardsToPick, 
			bool bCancelable, 
			string sTitle, 
			string sDescription,
			string sPlaneswalkerAbilityTitle)
		{
			m_pRequestRest = new SelectionRequest();
			return DoSelectOne(pRequest, pFilterData, pPlayerController, pCard, pActionData, true,
				iMinPickValue, iMaxPickValue, iNumCardsToPick, bCancelable,
				sTitle, sDescription, sPlaneswalkerAbilityTitle, true);
		}

		/// <summary>
		/// Looked up once on this GameObject and then cached; SetInputController replaces the
		/// cached value.
		/// </summary>
		public UserInputRecordPlayerController GetInputController()
		{
			if (m_pInputController == null)
			{
				m_pInputController = GetComponent<UserInputRecordPlayerController>();
			}

			return m_pInputController;
		}

		public void SetInputController(UserInputRecordPlayerController pInputController)
		{
			m_pInputController = pInputController;
		}
	}
}
