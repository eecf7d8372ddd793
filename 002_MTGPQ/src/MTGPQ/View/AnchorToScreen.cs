// Plain stand-in of a view: keeps an element anchored to the screen's edge; nothing to place here.
using UnityEngine;

namespace MTGPQ.View
{
	public class AnchorToScreen : MonoBehaviour
	{
		public void Refresh()
		{
		}
	}
}
