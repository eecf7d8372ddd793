// Plain stand-in of the confirmation popup's view (no prefab/art/scene): it keeps the title, text, cost and currency the popup was opened with, and its buttons raise the popup's events.
using MTGPQ.Data;
using MTGPQ.Events;
using UnityEngine;

namespace MTGPQ.View
{
	public class UGUIConfirmationPopupView : MonoBehaviour
	{
		[SerializeField]
		private ConfirmationPopupEventDispatcher _eventDispatcher;

		public string Title { get; private set; }
		public string Description { get; private set; }
		public int Cost { get; private set; }
		public CurrencyType Currency { get; private set; }

		public void ShowPopup(string sTitle, string sDescription, int iCost, CurrencyType eCurrency)
		{
			Title = sTitle;
			Description = sDescription;
			Cost = iCost;
			Currency = eCurrency;
		}

		public void OnConfirm()
		{
			_eventDispatcher.TriggerEvent(ConfirmationPopupEvents.Confirm);
		}

		public void ClosePopup()
		{
			_eventDispatcher.TriggerEvent(ConfirmationPopupEvents.Close);
		}
	}
}
