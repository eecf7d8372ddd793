/*
 * A drag receiver for the mini card hand whose begin, drag and end handlers are all empty, so
 * drags that reach it have no effect.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace MTGPQ.View {
    public class UGUIMiniCardDragReceiver : DragReceiver {
        [SerializeField]
        private UGUIMiniCardHandView _handView;

        public override void OnBeginDrag(object eventDataObject) {
        }

        public override void OnDrag(object eventDataObject) {
        }

        public override void OnEndDrag(object eventDataObject) {
        }
    }
}
