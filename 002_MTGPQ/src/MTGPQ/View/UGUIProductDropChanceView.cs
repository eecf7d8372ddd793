/*
 * Holds only a serialized check button and has no behaviour.
 */
using UnityEngine;
using UnityEngine.UI;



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
