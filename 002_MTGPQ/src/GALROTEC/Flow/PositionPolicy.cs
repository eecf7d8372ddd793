/*
 * Base for components that place a container's items. The nullable properties return null, so a
 * container keeps its own settings unless a subclass supplies a value. GetDefaultItemDelta derives
 * the step between consecutive items from the container direction and the item's rect size.
 * Subclasses adjust that step in GetItemDelta and apply it in PlaceElement.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GALROTEC.Flow
{
    public abstract class PositionPolicy : MonoBehaviour
    {
        public virtual Vector2? Direction { get { return null; } }
        public virtual UIDragMode? Drag { get { return null; } }
        public virtual UIContainerDisplayMode? DisplayMode { get { return null; } }
        public virtual UISelectionMode? SelectionMode { get { return null; } }

        public virtual Vector2 GetItemDelta(ItemBase item) => GetItemDelta(item.Container, item.RTransform);
        public virtual int ItemMultiplier() => 1;

        public static Vector2 GetDefaultItemDelta(IContainer container, RectTransform rt)
        {
            Vector2 delta = Vector2.zero;
            Vector2 containerDirection = container.Direction;
            Vector2 itemSize = rt.rect.size;

            // Near-zero components are snapped to 0 so that a slightly imprecise axis direction
            // takes the axis-aligned branch.
            if (Mathf.Abs(containerDirection.x) < 0.001f)
                containerDirection.x = 0.0f;
            if (Mathf.Abs(containerDirection.y) < 0.001f)
                containerDirection.y = 0.0f;

            // Axis-aligned case: direction (0,-1) with a 100x50 item gives (0,-50).
            if (containerDirection.x == 0.0f || containerDirection.y == 0.0f)
            {
                delta.x = itemSize.x * containerDirection.x;
                delta.y = itemSize.y * containerDirection.y;
                return delta;
            }

            float containerAngle = Mathf.Abs(containerDirection.y / containerDirection.x);
            float containerAngleInverse = Mathf.Abs(containerDirection.x / containerDirection.y);
            float itemAngle = Mathf.Abs(itemSize.y / itemSize.x);

            float iWidth = itemSize.x;
            float iHeight = itemSize.y;

            // At a slope of exactly 1, both axes step by the shorter side, so an 80x120 item gives
            // (80,80).
            if (iWidth < iHeight && containerAngle == 1.0f)
            {
                delta.x = iWidth;
                delta.y = iWidth;
            }
            else if (iHeight < iWidth && containerAngle == 1.0f)
            {
                delta.x = iHeight;
                delta.y = iHeight;
            }
            else if (containerAngle == itemAngle)
            {
                delta.x = iWidth;
                delta.y = iHeight;
            }
            else if (containerAngle < itemAngle)
            {
                delta.x = iWidth;
                delta.y = itemSize.x * containerAngle;
            }
            else
            {
                delta.x = itemSize.y * containerAngleInverse;
                delta.y = iHeight;
            }

            // The ratios above are absolute, so the direction's signs are restored here.
            delta.x *= Mathf.Sign(containerDirection.x);
            delta.y *= Mathf.Sign(containerDirection.y);
            return delta;
        }

        public virtual Vector2 GetItemDelta(IContainer container, RectTransform rt) => PositionPolicy.GetDefaultItemDelta(container, rt);
        public virtual void OrderElements<T>(List<T> virtualElements, IndexInterval visibleElements, IndexInterval displayedElements) where T : ItemBase { }
        public abstract void PlaceElement(ItemBase item, IndexInterval visibleElements, IndexInterval displayedElements, int visibleIndexOffset, float offset);
    }
}
