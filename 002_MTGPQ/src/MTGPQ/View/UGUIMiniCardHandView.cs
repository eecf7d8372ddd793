// Plain stand-in of a view: only the called members; no card view is shown, so none is found.
using MTGPQ.Model;
using UnityEngine;

namespace MTGPQ.View
{
	public class UGUIMiniCardHandView : MonoBehaviour
	{
		public bool IsLocked { get; private set; }

		public void Lock(bool bLock)
		{
			IsLocked = bLock;
		}

		public UGUIMiniCardView GetMiniCardView(Card pCard)
		{
			return null;
		}
	}
}
