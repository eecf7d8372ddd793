// Plain stand-in of the color mastery popups' view (no prefab/art/scene): its close button's event.
using UnityEngine;
using UnityEngine.Events;

namespace MTGPQ.View
{
	public class ColorMasteryInfoPopupView : MonoBehaviour
	{
		public UnityEvent ClosePopupEvent = new UnityEvent();
	}
}
