// Plain stand-in of a view: a fullscreen carousel of views (its prefab is not written); it keeps the current view's index and holds the views kept hidden.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class UGUIFullscreenView : MonoBehaviour
{
	public UnityEvent OnIndexChange = new UnityEvent();

	public int CurrentIndex { get; private set; }

	public Transform HiddenRoot
	{
		get { return transform; }
	}

	public void Show(List<GameObject> views, int index = 0, bool instant = false)
	{
		CurrentIndex = index;
		gameObject.SetActive(true);
	}

	public void ResetDragSensitivity()
	{
	}
}
