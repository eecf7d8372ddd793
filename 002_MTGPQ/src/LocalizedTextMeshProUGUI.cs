using TMPro;

// A text showing the localized string of its key.
public class LocalizedTextMeshProUGUI : TextMeshProUGUI
{
	private string _textKey;

	public string GetTextKey()
	{
		return _textKey;
	}

	public void SetTextKey(string textKey)
	{
		_textKey = textKey;
		text = Lorrorio.Localization.Localization.GetString(textKey);
	}
}
