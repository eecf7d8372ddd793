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

		// One icon of the prefab under the root for each color of the mana
		public static void InstantiateMana(MTGPQ.Data.ManaData mana, Transform root, GameObject prefab)
		{
			foreach (Color color in ManaUtilities.GetCardColors(mana))
			{
				GameObject icon = Instantiate(prefab);
				icon.transform.SetParent(root, false);
				UGUIDeckColorView colorView = icon.GetComponent<UGUIDeckColorView>();
				if (colorView != null)
				{
					colorView.SetDeckColor(color);
				}
			}
		}
	}
}
