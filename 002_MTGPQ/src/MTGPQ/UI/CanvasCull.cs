/*
 * Turns a nested canvas off when its rect, grown by _offset, does not overlap its root canvas's
 * rect. The component registers with CanvasCullerSystem while enabled, and that system calls
 * ExecuteCulling. CanvasCache holds the canvas's transforms, render mode and root canvas as
 * sampled the last time the canvas was on.
 */
using UnityEngine;

namespace MTGPQ.UI
{
    [RequireComponent(typeof(Canvas))]
    public class CanvasCull : MonoBehaviour
    {
        [SerializeField] private RectOffset _offset;
    
        private Canvas _canvas;
        private readonly CanvasCache _cache = new CanvasCache();
    
        private class CanvasCache
        {
            public RectTransform Rect { get; private set; }
            public RectTransform RootRect { get; private set; }
            public RenderMode RenderMode { get; private set; }
            public bool IsRootCanvas { get; private set; }
            public Canvas RootCanvas { get; private set; }

            public void Update(Canvas canvas)
            {
                Rect = (RectTransform) canvas.transform;
                RenderMode = canvas.renderMode;
                IsRootCanvas = canvas.isRootCanvas;
                RootCanvas = canvas.rootCanvas;
                RootRect = RootCanvas != null ? (RectTransform) RootCanvas.transform : null;
            }
        }
    
        private void OnEnable()
        {
            _canvas = GetComponent<Canvas>();
        
            ApplicationContextProxy.ApplicationContext.CanvasCullerSystem.RegisterCanvas(this);
        }

        private void OnDisable()
        {
            // While the object itself stays active, the canvas is switched back on so it is not
            // left hidden once this component stops managing it.
            if (gameObject.activeSelf)
            {
                _canvas.enabled = true;
            }
        
            _canvas = null;
        
            // Guarded because the context or its culler system may be null here.
            if (ApplicationContextProxy.ApplicationContext != null 
                && ApplicationContextProxy.ApplicationContext.CanvasCullerSystem != null)
            {
                ApplicationContextProxy.ApplicationContext.CanvasCullerSystem.UnregisterCanvas(this);
            }
        }

        public void ExecuteCulling(bool cullingOff = false)
        {
            // The cache is refreshed only while the canvas is on. A culled canvas keeps the values
            // from its last visible frame, and those decide whether it turns back on.
            if (_canvas.enabled)
            {
                _cache.Update(_canvas);
            }
        
            if (cullingOff)
            {
                _canvas.enabled = true;
                return;
            }

            switch (_cache.RenderMode)
            {
                case RenderMode.ScreenSpaceCamera: 
                case RenderMode.ScreenSpaceOverlay: 
                    _canvas.enabled = ExecuteForScreenSpace(_cache, _offset);
                    break;
                case RenderMode.WorldSpace: 
                    _canvas.enabled = ExecuteForWorldSpace(_cache);
                    break;
            }
        }

        private static bool ExecuteForScreenSpace(CanvasCache cache, RectOffset offset)
        {
            if (cache.IsRootCanvas)
            {
                return true;
            }
        
            if (!cache.RootCanvas.isActiveAndEnabled)
            {
                return false;
            }

            Transform rootTransform = cache.RootCanvas.transform;
        
            Rect rect = offset.Add(cache.Rect.rect);
            // Walks up to the root, adding each localPosition, to express the rect in root-local
            // space; rotation and scale are not applied. The root must be an ancestor, as
            // rootCanvas is. Example: a rect at local (50,20) inside a parent at (100,0) ends up
            // shifted by (150,20).
            for (Transform current = cache.Rect.transform; current != rootTransform.transform; current = current.parent)
            {
                rect.position += (Vector2) current.localPosition;
            }

            // Visibility is decided by overlap with the root canvas's own rect.
            return cache.RootRect.rect.Overlaps(rect);
        }
        
        /// <summary>
        /// World-space canvases are always left enabled.
        /// </summary>
        private static bool ExecuteForWorldSpace(CanvasCache canvas)
        {
            return true;
        }
    }
}
