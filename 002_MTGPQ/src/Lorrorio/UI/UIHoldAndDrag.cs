// Plain stand-in of a view: an element held then dragged (or a copy of it) under the parent given for the drag; no drag happens here.
using UnityEngine;

namespace Lorrorio.UI
{
	public class UIHoldAndDrag : MonoBehaviour
	{
		public Transform ParentOnDrag { get; set; }

		public bool CopyDraggedObject { get; set; }
	}
}
