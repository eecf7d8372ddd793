/*
 * Every frame, resets this RectTransform's height and vertical anchored position to the values
 * captured in Awake.
 */
using UnityEngine;

public class FixedHeight : MonoBehaviour
{
    RectTransform _transform = null;

    float _defaultHeight = 0.0f;
    float _defaultPosition = 0.0f;

    void Awake()
    {
        _transform = this.GetComponent<RectTransform>();

        _defaultHeight = _transform.sizeDelta.y;
        _defaultPosition = _transform.anchoredPosition.y;
    }

    void Update()
    {
        // Only y is restored; x size and position stay under layout control.
        _transform.sizeDelta = new Vector2(_transform.sizeDelta.x, _defaultHeight);
        _transform.anchoredPosition = new Vector2(_transform.anchoredPosition.x, _defaultPosition);
    }
}
