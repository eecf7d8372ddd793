using System.Collections.Generic;
using Lorrorio.Unity.PresentationManager;
using UnityEngine;

public class MainMenuContext : PresentationStateContext
{
	[SerializeField]
	private GameObject _topBar;

	private readonly HashSet<string> _blockers = new HashSet<string>();

	public bool TopBarVisible
	{
		get { return _topBar.activeSelf; }
	}

	// The main menu takes input while no one (named by its reason) blocks it
	public void SetMainMenuInteractable(bool bInteractable, string sReason = null)
	{
		if (bInteractable)
		{
			_blockers.Remove(sReason ?? string.Empty);
		}
		else
		{
			_blockers.Add(sReason ?? string.Empty);
		}
	}

	public void ShowTopBarWithTween()
	{
		_topBar.SetActive(true);
	}

	public void HideTopBarWithTween()
	{
		_topBar.SetActive(false);
	}

	// The top bar's currencies (the regular ones, or the crafting ones on the salvage screen) and the event the events screen opens at

	[SerializeField]
	private GameObject _regularCurrencies;

	[SerializeField]
	private GameObject _craftingCurrencies;

	public string SelectedEventId { get; set; }

	public void ShowRegularCurrencies()
	{
		_craftingCurrencies.SetActive(false);
		_regularCurrencies.SetActive(true);
	}

	public void ShowCraftingCurrencies()
	{
		_regularCurrencies.SetActive(false);
		_craftingCurrencies.SetActive(true);
	}

	// The main menu shown or hidden under a screen: its top bar
	public void SetMainMenuVisible(bool visible)
	{
		_topBar.SetActive(visible);
	}
}
