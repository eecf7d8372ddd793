/*
 * Each frame, in edit mode too, switches this RectTransform between a centered fixed box on
 * landscape screens and a full-parent stretch otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class LandscapeScreenInPortrait : MonoBehaviour
{
    [SerializeField]
    CanvasScaler _canvasScaler = null;

    [SerializeField]
    float _landscapeWidth = 800.0f;

    void Update()
    {
        RectTransform rect = transform as RectTransform;

        if (Screen.height < Screen.width)
        {
            rect.anchorMin = new Vector2(0.5f, 0.5f);
            rect.anchorMax = new Vector2(0.5f, 0.5f);

            // With point anchors, sizeDelta is the actual size.
            rect.sizeDelta = new Vector2(
                _landscapeWidth, 
                _canvasScaler.referenceResolution.y);
        }
        else
        {
            rect.anchorMin = new Vector2(0.0f, 0.0f);
            rect.anchorMax = new Vector2(1.0f, 1.0f);

            // Zero offsets on stretched anchors make it fill its parent exactly.
            rect.offsetMin = new Vector2(0.0f, 0.0f);
            rect.offsetMax = new Vector2(0.0f, 0.0f);
        }
    }
}
