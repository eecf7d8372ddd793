/*
 * Insets a main content RectTransform vertically by the dummy canvas's pixel-rect y position once
 * at start, and removes its own GameObject unless that offset is positive. Start runs the single
 * pass through UpdateBorderPosition, whose boolean result decides whether the object stays.
 */
using UnityEngine;

/// <summary>
/// Background limiter.
/// </summary>
public class ExtraBackgroundLimiter : MonoBehaviour
{
    #region Constants
    const float MinWidthRatio = 0.5625f;
    #endregion // Constants

    #region Fields
    [SerializeField]
    UnityEngine.Canvas m_pDummyCanvas;
    [SerializeField]
    RectTransform m_tMainContentRect;
    #endregion // Fields

    #region Unity methods
    /// <summary>
    /// Start this instance.
    /// </summary>
    protected void Start()
    {
        bool bDestroy = UpdateBorderPosition();
        // The object is destroyed when the canvas has no positive vertical offset or either
        // serialized reference is unset.
        if (!bDestroy)
            Destroy(gameObject);
    }
    #endregion // Unity methods

    #region Protected methods
    /// <summary>
    /// Updates the the main content border
    /// </summary>
    /// <returns><c>true</c>, if the canvas has a vertical offset, <c>false</c> otherwise.</returns>
    protected bool UpdateBorderPosition()
    {
        bool bNeedDestructionOfUseLessBackground = false;
        if (m_tMainContentRect != null && m_pDummyCanvas != null)
        {
            Rect tCanvasRect = m_pDummyCanvas.pixelRect;

            float fBackgroundYPosition = tCanvasRect.y;
            Vector2 tMaxOffset = m_tMainContentRect.offsetMax;
            // The top edge moves down and the bottom edge moves up by the same amount, e.g. y = 40
            // gives offsetMax.y = -40 and offsetMin.y = 40.
            tMaxOffset.y = -fBackgroundYPosition;
            m_tMainContentRect.offsetMax = tMaxOffset;

            Vector2 tMinOffset = m_tMainContentRect.offsetMin;
            tMinOffset.y = fBackgroundYPosition;
            m_tMainContentRect.offsetMin = tMinOffset;

            if(fBackgroundYPosition > 0)
            {
                bNeedDestructionOfUseLessBackground = true;
            }
        }

        return bNeedDestructionOfUseLessBackground;
    }
    #endregion // Protected methods
}
