// Plain stand-in of a view: a fullscreen carousel of views (its prefab is not written); it keeps the current view's index and holds the views kept hidden, and the nodes, title and roots its prefab gives the fullscreen inventory.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UGUIFullscreenView : MenuViewSecondary
{
	[SerializeField] protected UnityEvent _indexChanged = new UnityEvent();

	public UnityEvent OnIndexChange
	{
		get { return _indexChanged; }
	}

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
		foreach (UGUIFullscreenNode fullscreenNode in _fullscreenNodes)
		{
			fullscreenNode.DragTween.DragSensitivity = _defaultDragSensitivity;
		}
	}

	// The fullscreen inventory's carousel: its nodes, title and roots a prefab gives it
	[SerializeField] protected List<UGUIFullscreenNode> _fullscreenNodes = new List<UGUIFullscreenNode>();
	[SerializeField] protected Text _title;
	[SerializeField] protected Transform _root;
	[SerializeField] protected Transform _hiddenRoot;
	[SerializeField] protected bool _useLimits;
	[SerializeField] protected float _defaultDragSensitivity = 1f;

	// Shown from Show until its root is hidden
	protected bool FullscreenActive { get; private set; }

	public override void Show()
	{
		FullscreenActive = true;
		base.Show();
	}

	protected void HideRoot()
	{
		_root.gameObject.SetActive(false);
		FullscreenActive = false;
	}

	// The carousel's nodes take new content as they are dragged: nothing is dragged here
	protected virtual void Update()
	{
	}

	protected virtual void CreateFullscreenAtNode(UGUIFullscreenNode node)
	{
	}

	// The view's tweens in and out: nothing is tweened here
	protected IEnumerator Enable()
	{
		yield break;
	}

	protected IEnumerator Disable()
	{
		yield break;
	}
}
