/*
 * Displays one saga index entry: a title text and a button whose click listener and selected tint
 * are set from outside. Every member skips its work when the referenced component is missing.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Solmevio.Utils;
using UnityEngine.Events;

namespace MTGPQ.View
{
    public class SagaIndexView : AutoReferenceMonoBehaviour
    {
        #region Fields
        [SerializeField] private TextMeshProUGUI      m_textSagaIndexTitle;
                           [IgnoreAutoReference]
        [SerializeField] private Button        m_buttonChange;
        #endregion



        #region Methods

        public void SetTitle(string sText)
        {
            if (m_textSagaIndexTitle != null)
            {
                m_textSagaIndexTitle.text = sText;
            }
        }

        public void SetClickListener(UnityAction pListener)
        {
            if(m_buttonChange != null)
            {
                // Clearing first keeps exactly one listener, so calling this again replaces the
                // previous callback instead of stacking it.
                m_buttonChange.onClick.RemoveAllListeners();
                m_buttonChange.onClick.AddListener(pListener);
            }
        }

        public virtual void SetSelected(bool bSelected)
        {
            if(m_buttonChange != null)
            {
                Image pButtonBackground = m_buttonChange.image;
                if (pButtonBackground != null)
                {
                    // Selected entries show the button image untinted, and the others are darkened
                    // to gray.
                    pButtonBackground.color = bSelected ? Color.white : Color.gray;
                }
            }
        }


        #endregion
    }
}
