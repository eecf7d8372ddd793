/*
 * Fans mastery updates out to five gauges, one per mana color. Each color has three setters, for
 * slider ratio, tier image and ratio text. Each setter forwards its argument unchanged to the
 * matching ColorMasteryJaugeView, so callers can update colors independently and in any order.
 */
using UnityEngine;

public class ColorMasteryView : MonoBehaviour
{
	[SerializeField]
	private ColorMasteryJaugeView _redJauge;

	[SerializeField]
	private ColorMasteryJaugeView _blueJauge;

	[SerializeField]
	private ColorMasteryJaugeView _greenJauge;

	[SerializeField]
	private ColorMasteryJaugeView _blackJauge;

	[SerializeField]
	private ColorMasteryJaugeView _whiteJauge;

	#region Public Methods

	/// <summary>
	/// Slider values are passed on as given, and Unity's Slider clamps them to its own min and max
	/// range.
	/// </summary>
	public void SetRedRatio(float value)
	{
		_redJauge.SetSliderValue(value);
	}

	public void SetBlueRatio(float value)
	{
		_blueJauge.SetSliderValue(value);
	}

	public void SetGreenRatio(float value)
	{
		_greenJauge.SetSliderValue(value);
	}

	public void SetBlackRatio(float value)
	{
		_blackJauge.SetSliderValue(value);
	}

	public void SetWhiteRatio(float value)
	{
		_whiteJauge.SetSliderValue(value);
	}

	/// <summary>
	/// The index goes straight to SetTierImage, so an out-of-range value hides every tier image of
	/// that gauge.
	/// </summary>
	public void SetRedTierImage(int tierIndex)
	{
		_redJauge.SetTierImage(tierIndex);
	}

	public void SetBlueTierImage(int tierIndex)
	{
		_blueJauge.SetTierImage(tierIndex);
	}

	public void SetGreenTierImage(int tierIndex)
	{
		_greenJauge.SetTierImage(tierIndex);
	}

	public void SetBlackTierImage(int tierIndex)
	{
		_blackJauge.SetTierImage(tierIndex);
	}

	public void SetWhiteTierImage(int tierIndex)
	{
		_whiteJauge.SetTierImage(tierIndex);
	}

	public void SetRedRatioText(string ratioText)
	{
		_redJauge.SetRatioText(ratioText);
	}

	public void SetBlueRatioText(string ratioText)
	{
		_blueJauge.SetRatioText(ratioText);
	}

	public void SetGreenRatioText(string ratioText)
	{
		_greenJauge.SetRatioText(ratioText);
	}

	public void SetBlackRatioText(string ratioText)
	{
		_blackJauge.SetRatioText(ratioText);
	}

	public void SetWhiteRatioText(string ratioText)
	{
		_whiteJauge.SetRatioText(ratioText);
	}

	#endregion

	void Start ()
	{
	}

	void Update ()
	{
	}
}
