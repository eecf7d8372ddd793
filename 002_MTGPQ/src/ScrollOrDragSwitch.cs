// Plain stand-in of a view: switches a drag between scrolling its list and the drag controls (no pointer input here: nothing is dragged); it keeps the drag controls it is given.
using System.Collections.Generic;
using Lorrorio.UI;
using UnityEngine;

public class ScrollOrDragSwitch : MonoBehaviour
{
	public List<UIDragToControlTween> DragControls { get; set; }
}
