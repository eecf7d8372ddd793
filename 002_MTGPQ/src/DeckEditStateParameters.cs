/*
 * Holds the options a deck edit screen is opened with. These cover which deck and collection to
 * show, which actions such as edit, rename, transfer and select are allowed, what happens on save,
 * select, cancel and exit, and how the screen is presented. It is a plain settable bag in which
 * only AllowShowAllCards defaults to true; every other bool starts false and every reference
 * starts null.
 */
using System.Collections.Generic;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.Service;
using Solmevio.Trigger;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Lorrorio.Core;
using Lorrorio.Localization;
using Lorrorio.Unity.Flow;
using Lorrorio.Unity.PresentationManager;
using MTGPQ.Events;

public class DeckEditStateParameters
{
	public DeckEditStateParameters()
	{
		AllowShowAllCards = true;
	}

	public List<CollectionCard> OverrideCollection { get; set; }
	public bool ViewCollection { get; set; }
	public ElligibilityData ElligibilityData { get; set; }
	public bool AllowShowAllCards { get; set; }
	public bool ForceShowAllCards { get; set; }
	public Deck Deck { get; set; }
	public bool ShowElligibility { get; set; }
	public bool ShowCurrentDeck { get; set; }
	public bool CanEditDeck { get; set; }
	public bool CanRename { get; set; }
	public bool SkipValidationOnCancel { get; set; }
	public bool ForSelection { get; set; }
	public bool CanTransfer { get; set; }
	public bool CanSelect { get; set; }
	/// <summary>
	/// The three callbacks are only stored here and are null unless a caller sets them.
	/// </summary>
	public UnityEngine.Events.UnityAction OnSave { get; set; }
	public UnityEngine.Events.UnityAction<bool, bool> OnSelected { get; set; }
	public UnityEngine.Events.UnityAction OnExit { get; set; }
	public bool ExitOnCancelEdit { get; set; }
	public bool SelectOnSave { get; set; }
	public bool SelectAfterSave { get; set; }
	public bool ExitOnSelect { get; set; }
	public bool ExitOnSave { get; set; }
	public bool OpenAsPopup { get; set; }
	public string PopupTitleString { get; set; }
	public string PopupTitleStringLocalized { get; set; }
	public bool DisableSorting { get; set; }
	public bool CanShowThemedDeckTuto { get; set; }
	/// <summary>
	/// Unless set, this is the zero value of DeckEditController.EditState.
	/// </summary>
	public DeckEditController.EditState InitialState { get; set; }
	public UserProfile UserProfile { get; set; }
	public bool ShowInFrontierCamera {get;set;}
	/// <summary>
	/// Defaults to 0 like every other unset int.
	/// </summary>
	public int vipIndexCount {get; set;}
}
