using UnityEngine;

/// <summary>
/// A view that takes the drags made on it (the pointer's event data comes as an object)
/// </summary>
public abstract class DragReceiver : MonoBehaviour
{
	protected virtual void Start()
	{
	}

	protected virtual void OnDestroy()
	{
	}

	public abstract void OnBeginDrag(object eventDataObject);

	public abstract void OnDrag(object eventDataObject);

	public abstract void OnEndDrag(object eventDataObject);
}
