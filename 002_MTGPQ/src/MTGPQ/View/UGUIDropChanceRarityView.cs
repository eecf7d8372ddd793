/*
 * Shows one rarity's drop chance; the popup matches result entries to this view through GetRarity
 * and pushes values in through SetPercentage.
 */
using Lorrorio.Localization;
using MTGPQ.Data;
using Solmevio.Utils;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace MTGPQ.View
{
	public class UGUIDropChanceRarityView : AutoReferenceMonoBehaviour
	{
		#region Svr Fields

		[SerializeField]
		private Image m_imageRarityIcon = default;
		[SerializeField]
		private TextMeshProUGUI m_textPercentage = default;
		[SerializeField]
		private Rarity m_eRarity = default;

		#endregion

		#region Set

		public void SetPercentage(float fPercentage)
		{
			if (m_textPercentage != null)
			{
				// The "0.00%" format multiplies by 100, so a fraction of 0.125 shows as "12.50%".
				m_textPercentage.text = fPercentage.ToString("0.00%");
			}
		}

		public Image GetRarityIcon()
		{
			return m_imageRarityIcon;
		}

		public Rarity GetRarity()
		{
			return m_eRarity;
		}

		public void SetRarity(Rarity eRarity)
		{
			m_eRarity = eRarity;
		}

		#endregion
	}
}
