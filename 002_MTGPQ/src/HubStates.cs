/*
 * Declares plain parameter objects handed to hub-related states: event rewards, generic popups,
 * pre-fight setup and salvage filters.
 */
using System;
using Lorrorio.Core;
using Lorrorio.Unity.Flow;
using Lorrorio.Unity.PresentationManager;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Events;
using MTGPQ.Model;
using MTGPQ.Service;
using Solmevio.Trigger;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class EventRewardsParameters
{
	/// <summary>
	/// Public fields rather than properties; SelectedTab starts at RewardTab's zero value and
	/// ShowAllTier at false.
	/// </summary>
	public GameEvent GameEvent;
	public MTGPQ.Controller.RewardTab SelectedTab;
	public bool ShowAllTier;
}

public class GenericPopupParameters
{
	public GenericPopupParameters()
	{
	}

	public string Layout { get; set; }
	public string Title { get; set; }
	public string Desc { get; set; }
	public string Button0 { get; set; }
	public string Button1 { get; set; }
	public string Image { get; set; }
	/// <summary>
	/// Nullable, so an unset timeout (null) is distinct from a timeout of 0.
	/// </summary>
	public int? Timeout { get; set; }
	public CoreTask CoreTask { get; set; }
	public GameEvent GameEvent { get; set; }

	/// <summary>
	/// Both delegates default to null.
	/// </summary>
	public Action OnClose { get; set; }
	public Action OnConfirm { get; set; }
	public object ExtraParameter { get; set; }
}

public class PreFightStateParameters
{
	public PreFightStateParameters()
	{
	}

	public FightingNode FightingNode { get; set; }
	public GameEvent GameEvent { get; set; }
	public Encounter Encounter { get; set; }
}

public class SalvageStateParameters
{
	/// <summary>
	/// Defaults describe a Standard-format, Common, colorless filter that allows duplicates, so
	/// callers only set what differs.
	/// </summary>
	public SalvageStateParameters()
	{
		Format = FormatType.Standard;
		Rarity = Rarity.Common;
		Color = ManaColor.None;
		AllowDuplicates = true;
	}

	public FormatType Format { get; set; }
	public Rarity Rarity { get; set; }
	public ManaColor Color { get; set; }
	public bool AllowDuplicates { get; set; }
}
