/*
 * Drives one mastery gauge through three setters: slider progress, which tier image is visible,
 * and the ratio text.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ColorMasteryJaugeView : MonoBehaviour
{
	[SerializeField]
	private Slider _slider;

	[SerializeField]
	private Image[] _tierImages;

	[SerializeField]
	private TextMeshProUGUI _ratioText;

	#region Public Methods

	public void SetSliderValue(float value)
	{
		_slider.value = value;
	}

	public void SetTierImage(int tierIndex)
	{
		// Only the image at tierIndex stays active: with four images, index 2 hides 0, 1 and 3,
		// and an out-of-range index hides every image.
		for(int i = 0; i < _tierImages.Length; i++)
		{
			if(i == tierIndex)
			{
				_tierImages[i].gameObject.SetActive(true);
			}
			else
			{
				_tierImages[i].gameObject.SetActive(false);
			}
		}
	}

	public void SetRatioText(string value)
	{
		_ratioText.text = value;
	}
	#endregion

	void Start ()
	{
	}

	void Update ()
	{
	}
}
