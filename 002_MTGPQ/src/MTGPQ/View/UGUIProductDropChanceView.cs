using UnityEngine;
using UnityEngine.UI;


using Lorrorio.Inventory;

namespace MTGPQ.View
{
	public class UGUIProductDropChanceView : MonoBehaviour
	{
		#region Properties

		[SerializeField]
		private Button m_buttonCheck;

		#endregion
	}
}
