// Plain stand-in of the fight's result screen view: its prefab is not written; its animations show nothing.
using UnityEngine;

namespace MTGPQ.View
{
	public class ResultView : MonoBehaviour
	{
		public void DoAnimateTutorialResult()
		{
		}
	}
}
