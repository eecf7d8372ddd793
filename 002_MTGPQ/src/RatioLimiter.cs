/*
 * Letterboxes or pillarboxes the attached camera so the visible aspect ratio stays between 9:16
 * and 3:4, and raises the listed CanvasScalers' reference heights to match. Awake snapshots each
 * scaler's reference resolution, then OnPreRender recomputes only when the screen size changes,
 * always scaling from that snapshot so adjustments never compound.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Camera))]
public class RatioLimiter : MonoBehaviour
{
    private const float MinWidthRatio = 9f / 16f;
    private const float MaxWidthRatio = 3f / 4f;
    private const float MinHeightRatio = 16f / 9f;

    [SerializeField]
    private List<CanvasScaler> _affectedScalers;

    private Camera _camera;

    private int _lastWidth = 0;
    private int _lastHeight = 0;

    private readonly Dictionary<CanvasScaler, Vector2> _originalRefs = new Dictionary<CanvasScaler, Vector2>();

    private void Awake()
    {
        _camera = GetComponent<Camera>();
        for (int i = 0; i < _affectedScalers.Count; i++)
        {
            // Add throws if the same scaler is listed twice.
            _originalRefs.Add(_affectedScalers[i], _affectedScalers[i].referenceResolution);
        }

        OnPreRender();
    }

    private void OnPreRender()
    {
        if (Screen.width != _lastWidth ||
            Screen.height != _lastHeight)
        {
            _lastWidth = Screen.width;
            _lastHeight = Screen.height;

            float ratio = (float)_lastWidth / (float)_lastHeight;

            if (ratio > MaxWidthRatio)
            {
                // Pillarbox: a 1200x1200 screen (ratio 1) gives width = 1200 * 0.75 / 1200 = 0.75,
                // centred at x = 0.125.
                float width = ((_lastHeight * MaxWidthRatio) / _lastWidth);
                _camera.rect = new Rect(
                    (1f - width) / 2f,
                    0f,
                    width,
                    1f);
            }
            else if (ratio < MinWidthRatio)
            {
                // Letterbox: the height fraction that restores 9:16 on screens narrower than that.
                float height = ((_lastWidth * MinHeightRatio) / _lastHeight);
                _camera.rect = new Rect(
                    0f,
                    (1f - height) / 2f,
                    1f,
                    height);
            }
            else
            {
                _camera.rect = new Rect(0f, 0f, 1f, 1f);
            }


            for (int i = 0; i < _affectedScalers.Count; i++)
            {
                Vector2 referenceResolution = _originalRefs[_affectedScalers[i]];
                // A shorter viewport gives a taller reference, e.g. height 0.8 turns 1920 into
                // 2400.
                referenceResolution.y /= _camera.rect.height;
                _affectedScalers[i].referenceResolution = referenceResolution;
            }
        }
    }
}
