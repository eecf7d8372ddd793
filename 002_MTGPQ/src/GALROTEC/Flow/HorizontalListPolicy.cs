/*
 * Places items in a single horizontal row, one GetItemDelta step per visible slot, and drives the
 * container toward a horizontal direction, velocity dragging and the display-all mode.
 */
using UnityEngine;

namespace GALROTEC.Flow
{
    public class HorizontalListPolicy : PositionPolicy
    {
        [SerializeField]
        private HorizontalDirection _direction;
        [SerializeField]
        private float _horizontalSpacing;

        public override Vector2? Direction
        {
            get
            {
                // LeftToRight yields Vector2.left and any other value yields Vector2.right, so the
                // Direction.Value read in GetItemDelta always has a value.
                switch(_direction)
                {
                    case HorizontalDirection.LeftToRight: return Vector2.left;
                    default: return Vector2.right;
                }
            }
        }

        public override UIDragMode? Drag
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

        public HorizontalDirection HorizontalDirection
        {
            get { return _direction; }
            set { _direction = value; }
        }
        public float HorizontalSpacing
        {
            get { return _horizontalSpacing; }
            set { _horizontalSpacing = value; }
        }

        public override Vector2 GetItemDelta(IContainer controller, RectTransform item)
        {
            var delta = base.GetItemDelta(controller, item);
            // The spacing carries the direction's x sign, so it lengthens the step whichever way
            // the row runs.
            delta.x += _horizontalSpacing * Direction.Value.x;
            return delta;
        }

        public override void PlaceElement(ItemBase item, IndexInterval visibleElements, IndexInterval displayedElements, int visibleIndex, float offset)
        {
            var delta = GetItemDelta(item);
            // The position is the visible slot minus the offset, times the step: slot 2, offset
            // 0.5 and step (110,0) give x 165.
            item.RTransform.localPosition = (visibleIndex - offset) * delta;
        }
    }
}
