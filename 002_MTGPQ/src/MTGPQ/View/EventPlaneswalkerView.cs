/*
 * Fills an event planeswalker card. SetPlaneswalker requests the portrait art and passes the mana
 * data on from the model. The other methods toggle the disabled and leading overlays, set the
 * portrait's Button handler and size a mask to show progress. Each method checks its own Inspector
 * reference and does nothing when that reference is missing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace MTGPQ.View
{
    public class EventPlaneswalkerView : Solmevio.Utils.AutoReferenceMonoBehaviour
    {
        [Header("EventPlaneswalkerView")][SerializeField] protected RawImage m_imagePlaneswalker = null;
        [SerializeField] protected Transform m_tManaColors     = null;
        [SerializeField] protected GameObject m_pManaPrefab      = null;
        [SerializeField] protected GameObject m_pContentDisabled = null;
        [SerializeField] protected GameObject m_pContentLeading  = null;
        [SerializeField] protected RectTransform m_tDisabledMask = null;

        //
        // Methods:
        //
        public void SetPlaneswalker(MTGPQ.Model.Planeswalker pPlaneswalker)
        {
            // A null planeswalker leaves the current art and mana unchanged; they are not cleared.
            if(pPlaneswalker != null)
            {
                if(m_imagePlaneswalker != null)
                {
                    MTGPQ.Data.SeriesType eSeries = pPlaneswalker.Data.Series;
                    string pArtKey = pPlaneswalker.ArtGameScene;

                    // The art is requested by key, with the path built from the planeswalker's
                    // series and the same key.
                    ArtManager.RequestRawImageSprite(pArtKey, m_imagePlaneswalker, ArtManager.GetPlaneswalkerArtPath(eSeries, pArtKey), Color.white, Color.white);
                }

                if(m_tManaColors != null)
                {
                    UGUIPlaneswalkerView.InstantiateMana(pPlaneswalker.Data.Mana, m_tManaColors, m_pManaPrefab);
                }
            }
        }

        public void SetEnabled(bool bEnabled)
        {
            // The disabled overlay shows when bEnabled is false, which is the reverse of how
            // SetWinning uses its flag.
            if(m_pContentDisabled != null)
            {
                m_pContentDisabled.SetActive(!bEnabled);
            }
        }

        public void SetWinning(bool bEnabled)
        {
            if(m_pContentLeading != null)
            {
                m_pContentLeading.SetActive(bEnabled);
            }
        }

        public void SetOnClick(UnityAction pAction)
        {
            if(m_imagePlaneswalker != null)
            {
                Button pButton = m_imagePlaneswalker.GetComponent<Button>();

                if(pButton != null)
                {
                    // Old listeners are removed first, so each call replaces the handler instead
                    // of adding one more.
                    pButton .onClick.RemoveAllListeners();
                    pButton .onClick.AddListener(pAction);
                }
            }
        }

        public void SetDisabledProgress(float fValue)
        {
            if(m_tDisabledMask != null)
            {
                // The mask covers the part not yet done: with fValue 0.25 and a parent 200 high,
                // the offset is 0.75 × 200 = 150 and sizeDelta.y becomes -150, which is 150 units
                // less than the size its anchors give. A value of 1 gives 0.
                fValue = 1f - fValue;

                float fHeight  = (m_tDisabledMask.parent as RectTransform).GetHeight();
                float fOffsetY = fValue * fHeight;
                Vector2 fSize  = m_tDisabledMask.sizeDelta;

                fSize.y = -fOffsetY;

                m_tDisabledMask.sizeDelta = fSize;
            }
        }
    }
}
