/*
 * Holds inspector references for one reward showcase entry. These are a name, three subtitle
 * texts, a mask, and a dynamic and a static background image. Each is exposed through a read-only
 * property so other code can fill it in. The class has no logic of its own.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class RewardShowcaseEntryView : MonoBehaviour
{
	[SerializeField]
	private TextMeshProUGUI _name;

	[SerializeField]
	private TextMeshProUGUI _subtitleTop;

	[SerializeField]
	private TextMeshProUGUI _subtitleMiddle;

	[SerializeField]
	private TextMeshProUGUI _subtitleBottom;

	[SerializeField]
	private Mask _mask;

	[SerializeField]
	private RawImage _dynamicBackground;

	[SerializeField]
	private RawImage _staticBackground;

	public TextMeshProUGUI Name
	{
		get
		{
			return _name;
		}
	}

	public TextMeshProUGUI SubtitleTop
	{
		get
		{
			return _subtitleTop;
		}
	}

	public TextMeshProUGUI SubtitleMiddle
	{
		get
		{
			return _subtitleMiddle;
		}
	}

	public TextMeshProUGUI SubtitleBottom
	{
		get
		{
			return _subtitleBottom;
		}
	}

	public RawImage DynamicBackground
	{
		get
		{
			return _dynamicBackground;
		}
	}

	public RawImage StaticBackground
	{
		get
		{
			return _staticBackground;
		}
	}

	public Mask Mask
	{
		get
		{
			return _mask;
		}
	}
}
