using Lorrorio.Unity.PresentationManager;
using UnityEngine;

/// <summary>
/// The potion popup's scene context: its root, destroyed when the popup closes
/// </summary>
public class PotionPopupContext : PresentationStateContext
{
	[SerializeField] [PresentationStateContextField(0)] private GameObject _root;

	public GameObject Root { get { return _root; } }
}
