// Plain stand-in of a view: only the called members.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MTGPQ.Model;

namespace MTGPQ.View
{
	public class UGUIPlaneswalkerView : MonoBehaviour
	{
		private bool m_bDetailsVisible;

		public void UpdateGlobalStats()
		{
		}

		public IEnumerator AnimateMatchBonusGain(List<GemType> lGemTypes, int iAmount)
		{
			yield break;
		}

		public bool IsDetailsVisible()
		{
			return m_bDetailsVisible;
		}

		// The button that shows the planeswalker's details
		public void OnClickSeeMore()
		{
			m_bDetailsVisible = true;
		}
	}
}
