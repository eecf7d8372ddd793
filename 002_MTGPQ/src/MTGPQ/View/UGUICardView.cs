// Plain stand-in of a card's view: no art is drawn here; it keeps the card it shows, so that its auto-cast toggle reaches the card.
using MTGPQ.Model;
using UnityEngine;

namespace MTGPQ.View
{
	public class UGUICardView : MonoBehaviour
	{
		public Card Card { get; set; }

		// The card's button that turns its automatic casting on or off
		public void OnAutoCastToggle()
		{
			if (Card != null)
			{
				Card.Controller.GetInputRecorder().ToggleDisableCard(Card.Id);
				Card.Castable.AutoCastEnabled = !Card.Castable.AutoCastEnabled;
			}
		}

		public UGUICardView CloneView(bool interactable)
		{
			UGUICardView view = new GameObject(name).AddComponent<UGUICardView>();
			view.Card = Card;
			return view;
		}
	}
}
