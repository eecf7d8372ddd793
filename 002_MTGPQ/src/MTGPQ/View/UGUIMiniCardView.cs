// Plain stand-in of a view: only the called members.
using UnityEngine;

namespace MTGPQ.View
{
	public class UGUIMiniCardView : MonoBehaviour
	{
		public bool IsHidden { get; private set; }

		public void Hide(bool bHide)
		{
			IsHidden = bHide;
		}
	}
}
