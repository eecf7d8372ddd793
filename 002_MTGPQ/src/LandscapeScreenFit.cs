/*
 * Each frame, in edit mode too, sets a LayoutElement's minimum width from the screen's aspect
 * ratio.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class LandscapeScreenFit : MonoBehaviour
{
    [SerializeField]
    LayoutElement _layoutElement = null;

    [SerializeField]
    float _landscapeWidth = 800.0f;

    void Awake()
    {
        if (_layoutElement == null)
        {
            _layoutElement = this.GetComponent<LayoutElement>();
        }
    }

    void Update()
    {
        Refresh();
    }

    void Refresh()
    {
        float ratio = (float)Screen.width / (float)Screen.height;

        if (ratio > 1.0f)
        {
            _layoutElement.minWidth = _landscapeWidth;
        }
        else
        {
            // Portrait or square screens use the scaler's reference height times the ratio, e.g.
            // 1080 × 0.5 = 540.
            _layoutElement.minWidth = GetComponentInParent<CanvasScaler>().referenceResolution.y * ratio;
        }
    }
}
