// Plain stand-in of a view: only the called members.
using UnityEngine;

namespace MTGPQ.View
{
	public class UGUIEvergreenIconView : MonoBehaviour
	{
		public bool isLeftSide = true;

		public string LocalizationPrefix { get; set; }

		public string LocalizationAlternateKeyPrefix { get; set; }

		public bool IsUsingVariant { get; set; }
	}
}
