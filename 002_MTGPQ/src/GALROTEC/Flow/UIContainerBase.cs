using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using System;

namespace GALROTEC.Flow
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class UIContainerBase : MonoBehaviour, IContainer
    {
        [Serializable]
        public class IndexChangedEvent : UnityEvent<int> { }
        [Serializable]
        public class OverridableDrag : Overridable<UIDragMode> { }
        [Serializable]
        public class OverridableDirection : Overridable<Vector2> { }
        [Serializable]
        public class OverridableDisplayMode : Overridable<UIContainerDisplayMode> { }
        [Serializable]
        public class OverridableSelectionMode : Overridable<UISelectionMode> { }

        [SerializeField]
        private RectTransform                           _contentRoot;
        /// <summary>
        /// Assigning the same policy to Positioning does nothing. Otherwise ResetVirtualElements
        /// runs with the new policy already stored, but before RebindDrivenProperties updates the
        /// overrides.
        /// </summary>
        [SerializeField]
        private PositionPolicy                          _positioning;
        [SerializeField]
        private OverridableDisplayMode                  _displayMode = new OverridableDisplayMode();
        [SerializeField]
        private int                                     _maxVisibleCount = 3;
        /// <summary>
        /// The Direction setter normalizes its input, so a zero vector stays zero. While the policy
        /// supplies a direction, Get ignores the stored value.
        /// </summary>
        [SerializeField, UnitDirection("_value")]
        private OverridableDirection                    _direction = new OverridableDirection();
        [SerializeField]
        private OverridableDrag                         _dragMode = new OverridableDrag();
        [SerializeField]
        private float                                   _elasticity = 0.1f;
        [SerializeField]
        private float                                   _snapThreshold;
        [SerializeField]
        private float                                   _decelerationRate = 0.135f;
        [SerializeField]
        private float                                   _dragRate = 1;
        [SerializeField]
        private BorderClampStyle                        _borderClamp;
        [SerializeField]
        private OverridableSelectionMode                _selectionMode = new OverridableSelectionMode();
        /// <summary>
        /// Assigning OnIndexChanged replaces this object, so listeners added to the old one stop
        /// firing.
        /// </summary>
        [SerializeField]
        private IndexChangedEvent                       _onIndexChanged = new IndexChangedEvent();

        #region Properties

        public RectTransform RTransform { get { return this.transform as RectTransform; } }

        /// <summary>
        /// The root of the content's scrollable rect, element's prefabs should be instanced under this root.
        /// </summary>
        public RectTransform ContentRoot { get { return _contentRoot; } set { _contentRoot = value; } }
        /// <summary>
        /// The component used to place the prefab's instances at runtime by the UI controller.
        /// </summary>
        public PositionPolicy Positioning { get { return _positioning; } set { if (_positioning != value) { _positioning = value; this.ResetVirtualElements(); RebindDrivenProperties(); } } }
        /// <summary>
        /// Allows elements to be visible or not.
        /// </summary>
        public UIContainerDisplayMode DisplayMode { get { return _displayMode.Get(); } set { _displayMode.Set(value); } }
        /// <summary>
        /// The max count of visible elements at a time, range is [3-max[.
        /// </summary>
        public int MaxVisibleCount { get { return _maxVisibleCount; } set { _maxVisibleCount = Mathf.Max(value, 3); } }
        /// <summary>
        /// The direction vector of the container, used by the placement policy to know where to place elements.
        /// </summary>
        public Vector2 Direction { get { return _direction.Get(); } set { _direction.Set(value.normalized); } }
        /// <summary>
        /// The mode used to scroll the content when a drag is performed.
        /// </summary>
        public UIDragMode Drag { get { return _dragMode.Get(); } set { _dragMode.Set(value); } }
        /// <summary>
        /// The elasticity when the content reach it's borders.
        /// </summary>
        public float Elasticity { get { return _elasticity; } set { _elasticity = value; } }
        /// <summary>
        /// The max distance to the border of an element for it to be snapped to the center when dragging stop.
        /// </summary>
        public float SnapThreshold { get { return _snapThreshold; } set { _snapThreshold = value; } }
        /// <summary>
        /// The time it takes for a drag with velocity to stop, lower values means faster decelerations.
        /// </summary>
        public float DecelerationRate { get { return _decelerationRate; } set { _decelerationRate = value; } }
        /// <summary>
        /// The rate of drag when the drag mode is 'Continuous'.
        /// </summary>
        public float DragRate { get { return _dragRate; } set { _dragRate = value; } }
        /// <summary>
        /// The way to clamp the content when reaching borders.
        /// </summary>
        public BorderClampStyle BorderClamp { get { return _borderClamp; } set { _borderClamp = value; } }
        /// <summary>
        /// The kind of selection used in the container.
        /// </summary>
        public UISelectionMode Selection { get { return _selectionMode.Get(); } set { _selectionMode.Set(value); } }
        /// <summary>
        /// The event fires whenever there's an index change.
        /// </summary>
        public IndexChangedEvent OnIndexChanged { get { return _onIndexChanged; } set { _onIndexChanged = value; } }

        /// <summary>
        /// Only Invalidate sets these here; nothing in this class clears them.
        /// </summary>
        protected bool Invalidated { get; set; }
        protected bool ForceAssign { get; set; }


        #endregion
        #region Methods

        public void Invalidate(bool forceAssign = false)
        {
            this.Invalidated = true;
            // The OR keeps a pending forced assign even if a later call passes false.
            this.ForceAssign |= forceAssign;
        }

        /// <summary>
        /// Copies the policy's values once. If a policy property changes later, for example through
        /// its direction setter, call this again so the container sees the new value.
        /// </summary>
        public void RebindDrivenProperties()
        {
            // Without a policy every override is cleared, so the serialized values apply again.
            if (_positioning == null)
            {
                _direction.Override = null;
                _dragMode.Override = null;
                _displayMode.Override = null;
                _selectionMode.Override = null;
                return;
            }

            // A null from the policy clears only that one override.
            _direction.Override = _positioning.Direction;
            _dragMode.Override = _positioning.Drag;
            _displayMode.Override = _positioning.DisplayMode;
            _selectionMode.Override = _positioning.SelectionMode;
        }

        /// <summary>
        /// Callback sent from an ItemBase when it gets clicked.
        /// </summary>
        public abstract void OnItemClicked(ItemBase item, PointerEventData eventData);

        /// <summary>
        /// Ensures that the element at given index is on the primary select position (the first).
        /// </summary>
        public abstract void GoToElement(int index);
        /// <summary>
        /// Ensures that the element at given index is on the primary select position (the first).
        /// </summary>
        public abstract void GoToElementImmediate(int index);

        /// <summary>
        /// Move the container's content to the previous element of the sequence.
        /// </summary>
        public abstract void Previous();
        /// <summary>
        /// Move the container's content to the previous element of the sequence.
        /// </summary>
        public abstract void PreviousImmediate();

        /// <summary>
        /// Move the container's content to the previous element of the sequence.
        /// </summary>
        public abstract void Previous(int offset);
        /// <summary>
        /// Move the container's content to the previous element of the sequence.
        /// </summary>
        public abstract void PreviousImmediate(int offset);

        /// <summary>
        /// Move the container's content to the next element of the sequence.
        /// </summary>
        public abstract void Next();
        /// <summary>
        /// Move the container's content to the next element of the sequence.
        /// </summary>
        public abstract void NextImmediate();

        /// <summary>
        /// Move the container's content to the next element of the sequence.
        /// </summary>
        public abstract void Next(int offset);
        /// <summary>
        /// Move the container's content to the next element of the sequence.
        /// </summary>
        public abstract void NextImmediate(int offset);

        protected abstract void ResetVirtualElements();

        public abstract int GetCurrentIndex();

        protected virtual void OnValidate()
        {
            // Routes the Inspector value through the setter so it gets the same clamp to at least
            // 3.
            this.MaxVisibleCount = _maxVisibleCount;
        }

        #endregion
    }
}
