/*
 * Lays out items in a horizontally scrolling grid of columns, each holding up to
 * _elementsPerColumn items stacked downward. Its sealed overrides give the container its
 * direction, a velocity drag mode and the display-all mode, which the container copies into its
 * own settings when it rebinds driven properties. PlaceElement takes the column step from
 * GetItemDelta and offsets each column from the first visible item. It then stacks the items
 * within a column by height plus vertical spacing.
 */
using System;
using UnityEngine;

namespace GALROTEC.Flow
{
    public class HorizontalGridPolicy : PositionPolicy
    {
        [SerializeField]
        private HorizontalDirection _direction;
        [SerializeField]
        private float _horizontalSpacing;
        [SerializeField]
        private float _verticalSpacing;
        [SerializeField]
        private int _elementsPerColumn = 1;

        public sealed override Vector2? Direction
        {
            get
            {
                // LeftToRight maps to Vector2.left, and any other value maps to Vector2.right.
                switch (_direction)
                {
                    case HorizontalDirection.LeftToRight: return Vector2.left;
                    default: return Vector2.right;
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
        
        public HorizontalDirection HorizontalDirection
        {
            get { return _direction; }
            set { _direction = value; }
        }
        public float VerticalSpacing
        {
            get { return _verticalSpacing; }
            set { _verticalSpacing = value; }
        }

        public sealed override int ItemMultiplier()
        {
            return _elementsPerColumn;
        }

        public sealed override Vector2 GetItemDelta(IContainer controller, RectTransform item)
        {
            var delta = base.GetItemDelta(controller, item);
            // Widens the default step by the spacing, signed by the direction: with width 100,
            // spacing 10 and direction right, delta.x is 110.
            delta.x += _horizontalSpacing * Direction.Value.x;
            return delta;
        }

        public sealed override void PlaceElement(ItemBase item, IndexInterval visibleElements, IndexInterval displayedElements, int visibleIndex, float offset)
        {
            var delta = GetItemDelta(item);

            // With 3 per column, index 7 gives localIndex 1 and rowIndex 2; FirstIndex 3 gives
            // indexOffset 1, so computedIndex is 1.
            int localIndex = item.Index % _elementsPerColumn;
            int rowIndex = Mathf.FloorToInt(item.Index / _elementsPerColumn);
            int offsetRowIndex = Mathf.FloorToInt(visibleElements.FirstIndex / _elementsPerColumn);
            bool isOnFirstColumn = (visibleElements.FirstIndex % _elementsPerColumn) == 0;
            int indexOffset = offsetRowIndex + (isOnFirstColumn ? 0 : 1);
            int computedIndex = rowIndex - indexOffset;

            item.RTransform.localPosition = (computedIndex - offset) * delta;
            item.RTransform.localPosition += localIndex * new Vector3(0, -(item.RTransform.GetHeight() + _verticalSpacing), 0);
        }

        private void OnValidate()
        {
            // Keeps _elementsPerColumn at 1 or more so the modulo and division in PlaceElement
            // have a non-zero divisor.
            _elementsPerColumn = Mathf.Max(_elementsPerColumn, 1);
        }
    }
}
