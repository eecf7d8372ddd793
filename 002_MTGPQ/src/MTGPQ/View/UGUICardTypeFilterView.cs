/*
 * A toggle view for one card type: its button passes this view to a registered callback, it shows
 * a count, and it dims its content when not selected. Clicking does not change the selected flag;
 * only SetSelected does.
 */
using System;
using MTGPQ.Data;
using Solmevio.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace MTGPQ.View
{
    public class UGUICardTypeFilterView : AutoReferenceMonoBehaviour
    {
        public CardType		      m_eCardType;
        
		public Button			     m_buttonInput;

        public TMPro.TextMeshProUGUI m_textCount;
        public CanvasGroup           m_pContent;

        private bool                 m_bSelected;
        
        #region Initialization

		public CardType GetCardType()
        {
            return m_eCardType;
        }

		/// <summary>
		/// Nothing is registered if the button or callback is null. Each call adds one more
		/// listener, so two calls run the callback twice per click.
		/// </summary>
		public void SetOnClick(Action<UGUICardTypeFilterView> delOnClick)
		{
			if (m_buttonInput != null && delOnClick != null)
			{
				m_buttonInput.onClick.AddListener(() =>
				{
					delOnClick(this);
				});
			}
		}

		public void SetCount(int iCount)
		{
			if (m_textCount != null)
			{
				m_textCount.text = iCount.ToString();
			}
		}

		/// <summary>
		/// The flag is stored even when m_pContent is null, so IsSelected stays correct without the
		/// fade.
		/// </summary>
		public void SetSelected(bool bSelected)
		{
			m_bSelected = bSelected;

			if(m_pContent != null)
			{
				if(bSelected)
				{
					m_pContent.alpha = 1.0f;
				}
				else
				{
					m_pContent.alpha = 0.5f;
				}
			}
		}

		public bool IsSelected()
		{
			return m_bSelected;
		}
        #endregion
    }
}
