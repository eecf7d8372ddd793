/*
 * Shows the localized text for a story key; a null or empty key leaves the current text unchanged.
 */
using TMPro;
using Lorrorio.Localization;
using UnityEngine;
using UnityEngine.UI;

public class UGUIPlaneswalkerStoryView : MonoBehaviour
{
	[SerializeField] private TextMeshProUGUI _story;

	public void SetStory(string storyKey)
	{
		if (!string.IsNullOrEmpty(storyKey))
		{
			_story.text = Localization.GetString(storyKey);
		}
	}
}
