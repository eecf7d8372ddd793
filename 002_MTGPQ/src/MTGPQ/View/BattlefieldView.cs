// Plain stand-in of a player's battlefield in the fight's scene: no art is drawn here, its animations end at once.
using System.Collections;
using MTGPQ.Model;
using UnityEngine;

namespace MTGPQ.View
{
	public class BattlefieldView : MonoBehaviour
	{
		public IEnumerator DoAnimateConstellation(Card card)
		{
			yield break;
		}
	}
}
