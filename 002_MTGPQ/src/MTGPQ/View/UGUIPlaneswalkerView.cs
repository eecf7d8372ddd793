// Plain stand-in of a view: only the called members.
using UnityEngine;

namespace MTGPQ.View
{
	public class UGUIPlaneswalkerView : MonoBehaviour
	{
		public void UpdateGlobalStats()
		{
		}
	}
}
