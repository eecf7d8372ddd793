using UnityEngine;

namespace Lorrorio.Unity.Debugger
{
    /// <summary>
    /// GUI input.
    /// </summary>
    public static class GUIInput
    {
        /// <summary>
        /// Gets the screen corner touch and returns false if the specified corner is invalid or if no corner in the mask is being touch.
        /// </summary>
        /// <returns><c>true</c>, if corner touch was gotten, <c>false</c> otherwise.</returns>
        /// <param name="cornerMask">Corner.</param>
        public static bool GetCornerTouch(Corners cornerMask)
        {
            // Collects a flag for every corner zone touched by any finger this frame. Zones are
            // the outer 20% of each axis; on 1920x1080, BottomRight needs x > 1536 and y > 864.
            int cornerFlags = 0;
            for (int i = 0; i < Input.touchCount; ++i)
            {
                Vector2 touchPosition = Input.GetTouch(i).position;

                // Top-left corner
                if (touchPosition.x < Screen.width * 0.2f && touchPosition.y < Screen.height * 0.2f)
                {
                    cornerFlags |= (int)Corners.TopLeft;
                }

                // Top-right corner
                if (touchPosition.x > Screen.width * 0.8f && touchPosition.y < Screen.height * 0.2f)
                {
                    cornerFlags |= (int)Corners.TopRight;
                }

                // Bottom-left corner
                if (touchPosition.x < Screen.width * 0.2f && touchPosition.y > Screen.height * 0.8f)
                {
                    cornerFlags |= (int)Corners.BottomLeft;
                }

                // Bottom-right corner
                if (touchPosition.x > Screen.width * 0.8f && touchPosition.y > Screen.height * 0.8f)
                {
                    cornerFlags |= (int)Corners.BottomRight;
                }
            }

            // True only when every corner in the mask is touched; extra corners do not matter. A
            // mask of 0 is always true.
            if ((cornerFlags & (int)cornerMask) == (int)cornerMask)
            {
                return true;
            }

            return false;
        }
    }
}
