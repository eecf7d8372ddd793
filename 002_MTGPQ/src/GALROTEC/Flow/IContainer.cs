using UnityEngine;
using UnityEngine.EventSystems;

namespace GALROTEC.Flow
{
    public interface IContainer
    {
        Vector2 Direction { get; }
        void OnItemClicked(ItemBase item, PointerEventData eventData);
        int GetCurrentIndex();
    }
}
