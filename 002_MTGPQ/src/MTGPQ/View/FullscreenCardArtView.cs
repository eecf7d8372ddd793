/*
 * Shows a card's art full screen, growing it out of a source RawImage and shrinking it back before
 * destroying itself. SetCardData loads the art and rarity tint, and SetAnimationData records the
 * source's position, size and UV rect. Start then runs the appear animation, so both setters need
 * to be called before the first frame. While open, the view disables the scene's
 * FullscreenCardContainer and re-enables it in OnDisable. A click plays the reverse animation and
 * a fade, then destroys the object; m_bAnimating blocks a second close while any animation runs.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Lorrorio;
using Solmevio.Utils;
using MTGPQ.Data;
using UnityEngine.EventSystems;

namespace MTGPQ.View
{
    public class FullscreenCardArtView : AutoReferenceMonoBehaviour, IPointerClickHandler
    {
        #region Fields

        [SerializeField]
        protected            RawImage           m_imageCardArt;
        [SerializeField]
        protected            Image              m_imageBackground;
        [SerializeField]
        protected            CanvasGroup[]      m_vFadeGroups;

        [Header("Animation")]
        [SerializeField]
        protected            float              m_fAnimationDuration;
        [SerializeField]
        [IgnoreAutoReference]
        protected            Transform          m_tMoveContent;
        [SerializeField]
        protected            Lorrorio.Interpolate.EaseType   m_eEaseType;

        /// <summary>
        /// Start state captured from the source image by SetAnimationData; m_vStartPosition is in
        /// the parent space of m_tMoveContent, so it can be written straight to its localPosition.
        /// </summary>
        protected            Vector3            m_vStartPosition;
        protected            Vector2            m_vStartSize;
        protected            Vector2            m_vFinalSize;
        protected            Rect               m_vStartUv;
        /// <summary>
        /// True while AnimateCard runs; Close checks it, so clicks during either animation are
        /// ignored.
        /// </summary>
        protected            bool               m_bAnimating;

        private               CardData           m_pCardData;
        private               CardArtData        m_pArtData;

        private FullscreenCardContainer m_pFullscreenCardContainer;
        #endregion

        #region Methods

        protected void Start()
        {
            // The container is looked up once and the same reference is used by OnDisable, so a
            // null result just skips both toggles.
            m_pFullscreenCardContainer = FindObjectOfType<FullscreenCardContainer>();
            if(m_pFullscreenCardContainer != null)
            {
                m_pFullscreenCardContainer.enabled = false;
            }
            StartCoroutine(AnimateCard(true));
        }

        protected void OnDisable()
        {
            if(m_pFullscreenCardContainer != null)
            {
                m_pFullscreenCardContainer.enabled = true;
            }
        }

        public void SetCardData(CardData pCardData, CardArtData pArtData)
        {
            if(m_imageCardArt != null)
            {
                ArtManager.RequestRawImageSprite(
                    pArtData.ArtId, 
                    m_imageCardArt, 
                    ArtManager.GetCardArtPath(pCardData, pArtData), 
                    Color.white, 
                    Color.white
                    );
            }
            if(m_imageBackground != null)
            {
                m_imageBackground.color = IconFactory.Instance.GetRarityColor(pCardData.Rarity);
            }
            m_pCardData = pCardData;
            m_pArtData = pArtData;
        }
        public void SetAnimationData(RawImage pSourceFrom, Vector2 vFinalSize)
        {

            if(m_tMoveContent != null)
            {
                // Converts the source's world position into the parent space of m_tMoveContent,
                // the same space SetPosition writes to.
                m_vStartPosition = m_tMoveContent.parent.InverseTransformPoint(pSourceFrom.rectTransform.position);
            }
            m_vStartSize = (Vector2)pSourceFrom.rectTransform.GetSize();


            m_vFinalSize = vFinalSize;

            if (pSourceFrom != null)
            {
                m_vStartUv = pSourceFrom.uvRect;
            }
        }

        public void SetCardData(Data.Entity pCardEntity)
        {
            // Both components are read from the entity and passed unchecked to the two-argument
            // overload.
            CardData pCardData = pCardEntity.GetComponent<CardData>();
            CardArtData pArtData = pCardEntity.GetComponent<CardArtData>();

            SetCardData(pCardData, pArtData);
        }

        public void SetPosition(Vector3 vPosition)
        {
            if (m_tMoveContent != null)
            {
                m_tMoveContent.localPosition = vPosition;
            }
        }

        public Vector3 GetPosition()
        {
            if (m_tMoveContent != null)
            {
                return m_tMoveContent.localPosition;
            }
            return Vector3.zero;
        }

        public void SetSize(Vector2 vSize)
        {
            if (m_imageCardArt != null)
            {
                m_imageCardArt.rectTransform.SetSize(vSize);
            }
        }

        protected void SetMaskingSize(Rect stRect)
        {
            if(m_imageCardArt != null)
            {
                m_imageCardArt.uvRect = stRect;
            }
        }

        protected void SetAlpha(float fAlpha)
        {
            if(m_vFadeGroups != null)
            {
                foreach(var groups in m_vFadeGroups)
                    groups.alpha = fAlpha;
            }
        }

        protected IEnumerator AnimateCard(bool bAppear)
        {
            m_bAnimating = true;

            Lorrorio.Interpolate.Function pFunction = Lorrorio.Interpolate.Ease(m_eEaseType);
            float fTimer = 0f;
            float fTValue = 0f;
            float fAnimationDuration = m_fAnimationDuration;

            Vector2 vStartSize = m_vStartSize;
            Vector2 vFinalSize = m_vFinalSize;
            Vector2 vStartPosition = (Vector2)m_vStartPosition;
            Vector2 vFinalPosition = Vector2.zero;
            if (m_tMoveContent != null)
            {
                // The target is the root transform's origin expressed in the move parent's space,
                // so the art ends at the root's pivot.
                vFinalPosition = (Vector2)m_tMoveContent.parent.InverseTransformPoint(m_tMoveContent.root.TransformPoint(Vector3.zero));
            }
            Rect vStartMask = m_vStartUv;
            // The full UV rect: the source's uvRect widens to show the whole texture.
            Rect vFinalMask = new Rect(0f, 0f, 1f, 1f);
            float fStartColor = 0f;
            float fFinalColor = 1f;

            if (m_imageBackground != null)
                m_imageBackground.enabled = true;

            // Appearing runs from the source to full screen, and closing swaps every start/end
            // pair. Alpha starts as 0 to 1 and becomes 1 to 0 after the swap; only the closing
            // fade uses it.
            if (bAppear)
            {
                fStartColor = 1f;
            }
            else
            {
                RenrenorGeneralUtility.Swap<Vector2>(ref vStartPosition, ref vFinalPosition);
                RenrenorGeneralUtility.Swap<Vector2>(ref vStartSize, ref vFinalSize);
                RenrenorGeneralUtility.Swap<float>(ref fStartColor, ref fFinalColor);
                RenrenorGeneralUtility.Swap<Rect>(ref vStartMask, ref vFinalMask);
            }

            // Applies the start pose at once instead of after the first frame's time step.
            SetPosition(vStartPosition);
            SetSize(vStartSize);

            Rect rectLerp = new Rect();
            while (fTimer < fAnimationDuration)
            {
                // Unscaled time keeps the animation running when Time.timeScale is 0. The clamp
                // makes the last step land exactly on 1; for example, a duration of 0.25 with 0.1
                // s frames gives t values of 0.4, 0.8, then 1.0. A duration of 0 skips the loop
                // entirely, so the division never runs with 0.
                fTimer = Mathf.Min(fTimer + Time.unscaledDeltaTime, fAnimationDuration);
                fTValue = fTimer / fAnimationDuration;
                float fLerpValue = pFunction(fTValue);

                Vector2 vLerpSize = Vector2.Lerp(vStartSize, vFinalSize, fLerpValue);
                Vector2 vLerpPosition = Vector2.Lerp(vStartPosition, vFinalPosition, fLerpValue);
                rectLerp.position = Vector2.Lerp(vStartMask.position, vFinalMask.position, fLerpValue);
                rectLerp.size = Vector2.Lerp(vStartMask.size, vFinalMask.size, fLerpValue);

                SetSize(vLerpSize);
                SetPosition(vLerpPosition);
                SetMaskingSize(rectLerp);

                yield return null;
            }
            // This runs only when closing: after the art is back at the source, the background is
            // hidden and the fade groups go from alpha 1 to 0 with the same easing and duration.
            if (!bAppear)
            {
                if (m_imageBackground != null)
                    m_imageBackground.enabled = false;
                fTimer = 0f;
                while (fTimer < fAnimationDuration)
                {
                    fTimer = Mathf.Min(fTimer + Time.unscaledDeltaTime, fAnimationDuration);
                    fTValue = fTimer / fAnimationDuration;
                    float fLerpValue = pFunction(fTValue);
                    float fLerpColor = Mathf.Lerp(fStartColor, fFinalColor, fLerpValue);
                    SetAlpha(fLerpColor);
                    yield return null;
                }
            }
            m_bAnimating = false;
        }

        private void Close()
        {
            if (!m_bAnimating)
            {
                StartCoroutine(_Close());
            }
        }

        private IEnumerator _Close()
        {
            // Waits for the full close animation and fade before destroying. Destruction disables
            // the object, which runs OnDisable and re-enables the container.
            yield return StartCoroutine(AnimateCard(false));

            Destroy(gameObject);
        }

        public void OnClickBackground()
        {
            Close();
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            // Marks the event used so other handlers reading the same event skip it; an event that
            // is already used is ignored here.
            if(eventData.used == false)
            {
                eventData.Use();
                Close();
            }
        }
        #endregion
    }
}
