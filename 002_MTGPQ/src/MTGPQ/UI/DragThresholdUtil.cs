/*
 * Scales the EventSystem drag threshold by screen density at start, never lowering it: 10 at 320
 * dpi becomes 20, and a dpi of 0 keeps 10.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace MTGPQ.UI
{
    public class DragThresholdUtil : MonoBehaviour
    {
        private void Start()
        {
            var eventSystem = GetComponent<EventSystem>();
            int originalThrehsold = eventSystem.pixelDragThreshold;
            int extraThreshold = (int)(originalThrehsold * Screen.dpi / 160);
            EventSystem.current.pixelDragThreshold = Mathf.Max(originalThrehsold, extraThreshold);
        }
    }
}
