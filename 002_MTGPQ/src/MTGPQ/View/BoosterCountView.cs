/*
 * Shows a booster count as the number followed by "x", so 3 becomes "3x".
 */
namespace MTGPQ.View
{
	public class BoosterCountView : UnityEngine.MonoBehaviour
	{
		[UnityEngine.SerializeField]
		private TMPro.TextMeshProUGUI _boosterAmount;

		public void SetCardCount(int count)
		{
			_boosterAmount.text = count + "x";
		}
	}
}
