// Plain stand-in of the generic popup's view: its prefab is not written; it keeps the layout, title and description the popup was opened with, and its buttons raise the popup's events.
using Lorrorio.Unity.PresentationManager;
using MTGPQ.Events;
using UnityEngine;

namespace MTGPQ.View
{
	public class UGUIGenericPopupView : MonoBehaviour
	{
		[SerializeField]
		private GenericPopupEventDispatcher _eventDispatcher;

		public string Layout { get; private set; }
		public string Title { get; private set; }
		public string Description { get; private set; }

		public void ShowPopup(Presentation pPresentation)
		{
			Layout = pPresentation.GetParameter<string>("Layout");
			Title = pPresentation.GetParameter<string>("Title");
			Description = pPresentation.GetParameter<string>("Desc");
			OnShowPopup();
		}

		protected virtual void OnShowPopup()
		{
		}

		// The popup's button of that number (Button0 to Button3)
		public void OnButtonClicked(int iButton)
		{
			_eventDispatcher.TriggerEvent((GenericPopupEvents)iButton);
		}

		public void ClosePopup()
		{
			_eventDispatcher.TriggerEvent(GenericPopupEvents.Close);
		}
	}
}
