/*
 * Moves this RectTransform horizontally by a fraction of the canvas reference height scaled by
 * screen aspect. It does this once at Start in play mode, or every frame in the editor or when
 * _callOnlyOnce is off.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class PanelFit : MonoBehaviour {
    [SerializeField]
	private RectTransform _transform;
    [SerializeField]
    private float _offsetRatio;

    private CanvasScaler _scaler;

    [SerializeField]
    private bool _callOnlyOnce = true; 

	void Awake () {
		if(_transform == null) {
			_transform = GetComponent<RectTransform>();
		}
        _scaler = GetComponentInParent<CanvasScaler>();
	}

    void Start()
    {
        Refresh();
    }
	
	void Update () {
        if (!Application.isPlaying || !_callOnlyOnce)
        {
            Refresh();
        }		
	}

	void Refresh () {
        float ratio = (float)Screen.width / (float)Screen.height;
        // With reference height 800, ratio 0.25 and a 1200x800 screen, ceil(0.25*800*1.5) gives
        // 300.
        _transform.anchoredPosition = new Vector2(Mathf.Ceil(_offsetRatio * _scaler.referenceResolution.y * ratio), _transform.anchoredPosition.y);
	}
}
