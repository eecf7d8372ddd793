// Plain stand-in of a view: only the called members.
using MTGPQ.Model;
using UnityEngine;

namespace MTGPQ.View
{
	public class UGUIEvergreenIconView : MonoBehaviour
	{
		public bool isLeftSide = true;

		protected Card m_pCard;

		public string LocalizationPrefix { get; set; }

		public string LocalizationAlternateKeyPrefix { get; set; }

		public bool IsUsingVariant { get; set; }

		public int IconNumber { get; private set; }

		public void SetIconNumber(int iNumber)
		{
			IconNumber = iNumber;
		}

		public void ActivateIconVariant(bool bActive)
		{
			IsUsingVariant = bActive;
		}

		public virtual void ShowDescription(bool show)
		{
		}

		// The keyword's hint popup: not drawn here
		protected void ShowHintPopup(string sTitle, string sText)
		{
		}
	}
}
