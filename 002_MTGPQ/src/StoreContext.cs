using Lorrorio.Unity.PresentationManager;
using UnityEngine;

/// <summary>
/// The store's scene context: its root and the controller the store's state enables
/// </summary>
public class StoreContext : PresentationStateContext
{
	[SerializeField] [PresentationStateContextField(0)] private GameObject _root;

	[SerializeField] private StoreController _storeController;

	public GameObject Root { get { return _root; } }

	public StoreController StoreController { get { return _storeController; } }
}
