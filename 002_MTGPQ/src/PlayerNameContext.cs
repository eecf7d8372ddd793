using Lorrorio.Unity.PresentationManager;
using TMPro;
using UnityEngine;

// The context of the player name's popup: the name typed, and whether the player confirmed it.
public class PlayerNameContext : PresentationStateContext
{
	[SerializeField]
	[PresentationStateContextField(ContextFields.Game)]
	private GameObject _root;

	[SerializeField]
	private TMP_InputField _nameInput;

	public GameObject Root
	{
		get { return _root; }
	}

	public string Name
	{
		get { return _nameInput.text; }
	}

	public bool Confirmed { get; set; }

	// The popup's confirm button
	public void Confirm()
	{
		Confirmed = true;
	}
}
