using Lorrorio.Unity.PresentationManager;
using UnityEngine;

/// <summary>
/// The settings' scene context: its root, and whether a Facebook login asked from the settings is under way
/// </summary>
public class SettingsContext : PresentationStateContext
{
	[SerializeField] [PresentationStateContextField(0)] private GameObject _root;

	public GameObject Root { get { return _root; } }

	public bool IsProcessingFacebook { get; set; }
}
