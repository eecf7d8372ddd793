// Plain stand-in of a view: only the called members.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MTGPQ.Model;

namespace MTGPQ.View
{
	public class UGUIPlaneswalkerView : MonoBehaviour
	{
		public void UpdateGlobalStats()
		{
		}

		public IEnumerator AnimateMatchBonusGain(List<GemType> lGemTypes, int iAmount)
		{
			yield break;
		}
	}
}
