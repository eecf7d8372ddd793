using UnityEngine;

namespace MTGPQ.Controller
{
	/// <summary>
	/// The upgrade vault's planeswalker tab: its context holds it; nothing calls it yet
	/// </summary>
	public class PlaneswalkerVaultController : MonoBehaviour
	{
	}
}
