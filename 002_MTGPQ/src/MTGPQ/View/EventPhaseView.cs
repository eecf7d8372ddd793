/*
 * Shows an event phase by toggling a background and fading a content group. Past shows the
 * background with content at half alpha, Current shows the background with content fully opaque,
 * and Future hides the background with content at half alpha. A missing reference is skipped.
 */
using UnityEngine;
using UnityEngine.UI;

namespace MTGPQ.View
{
    public class EventPhaseView : Solmevio.Utils.AutoReferenceMonoBehaviour
    {
        [Header("EventPhaseView")][SerializeField] protected GameObject m_pBackground = null;
        [SerializeField] protected CanvasGroup m_pContent = null;

        //
        // Methods:
        //
        public void SetPhase(Phase ePhase)
        {
            // Both flags start false, so a value outside the three cases hides the background and
            // sets half alpha.
            bool bActive = false, bContentOpaque = false;

            switch(ePhase)
            {
                case Phase.Past:    { bActive = true;  bContentOpaque = false; break; }
                case Phase.Current: { bActive = true;  bContentOpaque = true;  break; }
                case Phase.Future:  { bActive = false; bContentOpaque= false;  break; }
            }

            if(m_pBackground != null)
            {
                m_pBackground.SetActive(bActive);
            }

            if(m_pContent != null)
            {
                if(bContentOpaque) m_pContent.alpha = 1f;
                else               m_pContent.alpha = 0.5f;
            }
        }


        //
        // Nested:
        //
        public enum Phase
        {
            Past,
            Current,
            Future
        }
    }
}
