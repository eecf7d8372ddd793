/*
 * Places items in a single vertical column, one GetItemDelta step per visible slot, and drives the
 * container toward a vertical direction, velocity dragging and the display-all mode.
 */
using UnityEngine;

namespace GALROTEC.Flow
{
    public sealed class VerticalListPolicy : PositionPolicy
    {
        [SerializeField]
        private VerticalDirection _direction;
        [SerializeField]
        private float _verticalSpacing;

        public sealed override Vector2? Direction
        {
            get
            {
                // TopToBottom yields Vector2.down and any other value yields Vector2.up, so the
                // Direction.Value read in GetItemDelta always has a value.
                switch(_direction)
                {
                    case VerticalDirection.TopToBottom: return Vector2.down;
                    default: return Vector2.up;
                }
            }
        }

        public sealed override UIDragMode? Drag
        {
            get
            {
                return UIDragMode.Velocity;
            }
        }

        public sealed override UIContainerDisplayMode? DisplayMode
        {
            get
            {
                return UIContainerDisplayMode.DisplayAll;
            }
        }

        public VerticalDirection VerticalDirection
        {
            get { return _direction; }
            set { _direction = value; }
        }
        public float VerticalSpacing
        {
            get { return _verticalSpacing; }
            set { _verticalSpacing = value; }
        }

        public sealed override Vector2 GetItemDelta(IContainer controller, RectTransform item)
        {
            var delta = base.GetItemDelta(controller, item);
            // The spacing is signed by the direction, so it lengthens the step whichever way the
            // column runs.
            delta.y += _verticalSpacing * Direction.Value.y;
            return delta;
        }

        public sealed override void PlaceElement(ItemBase item, IndexInterval visibleElements, IndexInterval displayedElements, int visibleIndex, float offset)
        {
            var delta = GetItemDelta(item);
            // The offset shifts every slot by the same fraction of a step: slot 1, offset 0.25 and
            // step (0,-55) place the item at y -41.25.
            item.RTransform.localPosition = (visibleIndex - offset) * delta;
        }
    }
}
