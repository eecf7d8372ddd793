/*
 * Lays out items in a vertically scrolling grid of rows, each holding up to _elementsPerRow items
 * placed side by side. Its sealed overrides give the container its direction, a velocity drag mode
 * and the display-all mode. PlaceElement takes the row step from GetItemDelta and offsets each row
 * from the first visible item. It then shifts the items within a row by width plus horizontal
 * spacing.
 */
using System;
using UnityEngine;

namespace GALROTEC.Flow
{
    public class VerticalGridPolicy : PositionPolicy
    {
        [SerializeField]
        private VerticalDirection _direction;
        [SerializeField]
        private float _horizontalSpacing;
        [SerializeField]
        private float _verticalSpacing;
        [SerializeField]
        private int _elementsPerRow = 1;

        public sealed override Vector2? Direction
        {
            get
            {
                // TopToBottom maps to Vector2.down, and any other value maps to Vector2.up.
                switch (_direction)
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

        public override int ItemMultiplier()
        {
            return _elementsPerRow;
        }

        public sealed override Vector2 GetItemDelta(IContainer controller, RectTransform item)
        {
            var delta = base.GetItemDelta(controller, item);
            // The spacing carries the direction's y sign: with height 50, spacing 5 and direction
            // down, delta.y is -55.
            delta.y += _verticalSpacing * Direction.Value.y;
            return delta;
        }

        public sealed override void PlaceElement(ItemBase item, IndexInterval visibleElements, IndexInterval displayedElements, int visibleIndex, float offset)
        {
            var delta = GetItemDelta(item);

            // With 4 per row, index 9 gives localIndex 1 and rowIndex 2; FirstIndex 4 gives
            // indexOffset 1, so computedIndex is 1.
            int localIndex = item.Index % _elementsPerRow;
            int rowIndex = Mathf.FloorToInt(item.Index / _elementsPerRow);
            int offsetRowIndex = Mathf.FloorToInt(visibleElements.FirstIndex / _elementsPerRow);
            bool isOnFirstRow = (visibleElements.FirstIndex % _elementsPerRow) == 0;
            int indexOffset = offsetRowIndex + (isOnFirstRow ? 0 : 1);
            int computedIndex = rowIndex - indexOffset;

            item.RTransform.localPosition = (computedIndex - offset) * delta;
            item.RTransform.localPosition += localIndex * new Vector3(item.RTransform.GetWidth() + _horizontalSpacing, 0, 0);
        }

        private void OnValidate()
        {
            // Keeps _elementsPerRow at 1 or more so the modulo and division in PlaceElement have a
            // non-zero divisor.
            _elementsPerRow = Mathf.Max(_elementsPerRow, 1);
        }
    }
}
