using UnityEngine;
using UnityEngine.UI;

namespace Lorrorio.Localization
{
	/// <summary>
	/// A text shown in the player's language: the key it is localized from
	/// </summary>
	public class LocalizedText : MonoBehaviour
	{
		[SerializeField]
		private string _textKey;

		private void Start()
		{
			Text text = GetComponent<Text>();
			if (text != null)
			{
				text.text = Localization.GetString(_textKey);
			}
		}

		public string GetTextKey()
		{
			return _textKey;
		}
	}
}
