/*
 * Sets a slider's value and shows only the tier image at a given index, hiding all the others.
 */
using UnityEngine;
using UnityEngine.UI;

public class TierUpJaugeView : MonoBehaviour
{
	[SerializeField]
	private Slider _slider;

	[SerializeField]
	private Image[] _tierImages;

	public void SetSliderValue(float value)
	{
		_slider.value = value;
	}

	public void SetTierImage(int tierIndex)
	{
		// An index outside the array hides every image.
		for (int i = 0; i < _tierImages.Length; i++)
		{
			if (i == tierIndex)
			{
				_tierImages[i].gameObject.SetActive(true);
			}
			else
			{
				_tierImages[i].gameObject.SetActive(false);
			}
		}
	}

	private void Start()
	{
	}

	private void Update()
	{
	}
}
