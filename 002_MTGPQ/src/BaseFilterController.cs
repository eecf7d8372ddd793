using UnityEngine;

// The base of the filter controllers: the filter view whose toggles they read
public class BaseFilterController<TView> : MonoBehaviour where TView : MonoBehaviour
{
	public TView View { get; set; }
}
