/*
 * Sets the anchored position to _distance from the anchor, turned _angle degrees clockwise from
 * straight up, in edit and play mode, and only when either value changes. For example, 100 and 90
 * give (100, 0), and if both are 0 at start nothing is set.
 */
using UnityEngine;

[ExecuteInEditMode]
public class UIRotateAroundParent : MonoBehaviour
{
    [SerializeField] private float _distance;
    [SerializeField] private float _angle;

    private float _lastDistance;
    private float _lastAngle;

    private void Update()
    {
        if (!Mathf.Approximately(_angle, _lastAngle) || !Mathf.Approximately(_distance, _lastDistance))
        {
            _lastAngle = _angle;
            _lastDistance = _distance;

            var vec = new Vector3(0, _distance, 0);
            vec = Quaternion.Euler(0, 0, -_angle) * vec;

            (transform as RectTransform).anchoredPosition = vec;
        }
    }
}
