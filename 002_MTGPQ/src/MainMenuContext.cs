using Lorrorio.Unity.PresentationManager;
using UnityEngine;

public class MainMenuContext : PresentationStateContext
{
	[SerializeField]
	private GameObject _topBar;

	public bool TopBarVisible
	{
		get { return _topBar.activeSelf; }
	}

	public void ShowTopBarWithTween()
	{
		_topBar.SetActive(true);
	}

	public void HideTopBarWithTween()
	{
		_topBar.SetActive(false);
	}
}
