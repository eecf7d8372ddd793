using System.Collections;
using UnityEngine;
using MTGPQ.Data;

namespace MTGPQ.Model
{
	/// <summary>
	/// One step of an encounter's tutorial: its popup, shown when its event happens in the fight, and completed to move on to the next step
	/// </summary>
	public class EncounterTutorialEvent
	{
		private GameObject _popup;
		private bool _showingPopup;

		public EncounterTutorialEventData Data { get; private set; }
		public Encounter Encounter { get; set; }
		public int Counter { get; set; }
		public bool ShownPopup { get; private set; }

		public static EncounterTutorialEvent Create(EncounterTutorialEventData data)
		{
			EncounterTutorialEvent tutorialEvent = new EncounterTutorialEvent();
			tutorialEvent.Data = data;
			return tutorialEvent;
		}

		public bool ShowingPopup()
		{
			return _showingPopup;
		}

		public IEnumerator CreateTutorialPopup()
		{
			TutorialPopupFactory factory = Object.FindObjectOfType<TutorialPopupFactory>();
			if (factory != null)
			{
				_popup = factory.CreateTutorialPopup(Data.PopupTypeIndex);
			}
			_showingPopup = true;
			ShownPopup = true;
			yield break;
		}

		public IEnumerator CompleteCurrentPopup()
		{
			if (_popup != null)
			{
				Object.Destroy(_popup);
				_popup = null;
			}
			_showingPopup = false;
			yield break;
		}

		/// <summary>
		/// Closes the step's popup and makes the next step the encounter's current one
		/// </summary>
		public void CompleteEvent()
		{
			if (_popup != null)
			{
				Object.Destroy(_popup);
				_popup = null;
			}
			_showingPopup = false;
			if (Encounter != null && Encounter.CurrentTutorial == this)
			{
				Encounter.TutorialIndex++;
			}
		}
	}
}
