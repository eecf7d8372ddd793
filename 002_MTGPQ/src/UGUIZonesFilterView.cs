// Plain stand-in of a view: the base of the filter panels (no prefab/art/scene); it holds the toggle that shows the filters, their tween and the toggle's colour when shown.
using Lorrorio.Tween;
using UnityEngine;
using UnityEngine.UI;

public class UGUIZonesFilterView : MonoBehaviour
{
	public Toggle ShowFiltersToggle;
	public TweenGroup ShowFiltersTween;
	public Color SelectedColor;
}
