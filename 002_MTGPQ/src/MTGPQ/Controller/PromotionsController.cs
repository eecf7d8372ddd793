using UnityEngine;

namespace MTGPQ.Controller
{
	/// <summary>
	/// The upgrade vault's promotions tab: its context holds it; nothing calls it yet
	/// </summary>
	public class PromotionsController : MonoBehaviour
	{
	}
}
