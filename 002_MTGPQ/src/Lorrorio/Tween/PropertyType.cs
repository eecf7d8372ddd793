/*
 * Property kinds a tween can drive, each with an explicit value from 0 to 17; none is zero, so an
 * unset field means no property.
 */
namespace Lorrorio.Tween
{
	public enum PropertyType
	{
		none = 0,
		color = 1,
		localScale = 2,
		localPosition = 3,
		position = 4,
		alpha = 5,
		layoutMinHeight = 6,
		layoutPreferedHeight = 7,
		localRotation = 8,
		enable = 9,
		anchorMax = 10,
		anchorMin = 11,
		layoutMinWidth = 12,
		sizeDelta = 13,
		anchoredPosition = 14,
		offsetMax = 15,
		offsetMin = 16,
		motionCurve = 17,
	}
}
