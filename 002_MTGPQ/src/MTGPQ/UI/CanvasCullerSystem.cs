/*
 * Drives CanvasCull components: it keeps a list of registered cullers, runs their culling in
 * LateUpdate and keeps itself enabled only while at least one is registered.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MTGPQ.UI
{
    public class CanvasCullerSystem : MonoBehaviour
    {
        public Rect ScreenRect { get; private set; }
    
        private readonly List<CanvasCull> _cullers = new List<CanvasCull>();
    
        public void RegisterCanvas(CanvasCull canvas)
        {
            _cullers.Add(canvas);
            if (!enabled && _cullers.Count > 0)
            {
                enabled = true;
            }
        }
    
        public void UnregisterCanvas(CanvasCull canvas)
        {
            _cullers.Remove(canvas);
            if (enabled && _cullers.Count <= 0)
            {
                enabled = false;
            }
        }

        private void OnDisable()
        {
            // When the system is disabled, every culler still registered is forced back on. If the
            // disabling came from the last unregister, the list is already empty.
            for (int i = 0; i < _cullers.Count; i++)
            {
                _cullers[i].ExecuteCulling(true);
            }
        }

        private void LateUpdate()
        {
            ScreenRect = new Rect(0, 0, Screen.width, Screen.height);
            for (int i = 0; i < _cullers.Count; i++)
            {
                _cullers[i].ExecuteCulling();
            }
        }
    }
}
