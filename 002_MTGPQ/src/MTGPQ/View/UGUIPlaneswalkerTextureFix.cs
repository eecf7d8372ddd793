/*
 * Finds the nearest ScrollRect above this object and writes the height of its content's parent
 * RectTransform through SetHeight: bumped by one, rewritten unchanged, or bumped and then
 * restored. This runs on enable, and every frame while update is set.
 */
using UnityEngine;
using UnityEngine.UI;
using Lorrorio.UI;

namespace MTGPQ.View
{
    public class UGUIPlaneswalkerTextureFix : MonoBehaviour
    {
        /// <summary>
        /// When true, Update reruns the OnEnable height pass every frame.
        /// </summary>
        public bool update;
        public bool onlyReset;
        public bool onlyChange;

        protected void OnEnable()
        {
            ScrollRect scroll = GetComponentInParent<ScrollRect>();
            if (scroll != null)
            {
                RectTransform rectTransform = scroll.content.parent as RectTransform;
                float height = rectTransform.GetHeight();

                if (rectTransform != null)
                {
                    // onlyChange is checked first, so it wins when both flags are set.
                    if (onlyChange)
                    {
                        rectTransform.SetHeight(height + 1f);
                    }
                    else if (onlyReset)
                    {
                        rectTransform.SetHeight(height);
                    }
                    else
                    {
                        // In the default case a height of 100 is set to 101 and then back to 100,
                        // ending at the original value.
                        rectTransform.SetHeight(height + 1f);
                        rectTransform.SetHeight(height);
                    }
                }
            }
        }

        protected void Update()
		{
			if(update)
			{
                OnEnable();
            }
		}
    }
}
