/*
 * Every frame, including in the editor, sets this RectTransform's height from the canvas reference
 * width scaled to the screen's aspect, adjusted by a shared vertical anchor's offset from the
 * middle.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class ResizeByAnchor : MonoBehaviour {
    private RectTransform _transform;

    void Awake()
    {
        _transform = GetComponent<RectTransform>();
    }

    void Update()
    {
        Refresh();
    }

    void Refresh ()
    {
        CanvasScaler c = GetComponentInParent<CanvasScaler>(); 
        float ratio = (float)Screen.height / (float)Screen.width;
        float referenceY = c.referenceResolution.x * ratio;
        float ratioOfDelta = 0; 
        if (_transform.anchorMin.y == _transform.anchorMax.y) {
            ratioOfDelta = 0.5f - _transform.anchorMin.y;
        }    

        // A reference width of 1080 on a 1080x1920 screen gives 1920. Anchors at y 0 make the
        // ratio 0.5, so the height is 960.
        float deltaY = referenceY - (referenceY * ratioOfDelta);
        _transform.sizeDelta = new Vector2(_transform.sizeDelta.x, deltaY);
    }
}
