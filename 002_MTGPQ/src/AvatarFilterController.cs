/*
 * Drives the avatar filter panel: mana, set and lock-status toggles, a search field, an A–Z/Z–A
 * order choice, and buttons that clear, confirm or cancel. Initialize must run first, since it
 * resets every toggle, hides sets listed in InactiveSeries, attaches the listeners and builds the
 * series-to-toggle map. After that, edits flow through OnValueChange, OnInputFieldValueChange and
 * OnSortingChange, which set IsChanged and decide whether the clear controls and the Done or
 * Cancel button show. Closing raises OnFilterChanged and turns ShowFiltersToggle off, and
 * OnToggleFilters then plays the panel tween forward or reversed. IsTweening makes a show or hide
 * wait until any running tween has finished.
 */
using System.Collections;
using System.Collections.Generic;
using Lorrorio.Tween;
using MTGPQ.Data;
using UnityEngine;
using UnityEngine.UI;

public class AvatarFilterController : BaseFilterController<UGUIAvatarFilterView>
{
	/// <summary>
	/// Remembered sort direction, true for A–Z. It starts true and is changed only in
	/// OnSortingChange. Initialize reads it to pick which order toggle to select.
	/// </summary>
	private bool m_bIsAZ = true;
	/// <summary>
	/// Maps each series to its toggle so the clear and "all off" checks can loop over every set,
	/// including those with no explicit line there. It is empty until Initialize fills it.
	/// </summary>
	private readonly Dictionary<SeriesType, Toggle> m_dSetTogglesIndex = new Dictionary<SeriesType, Toggle>();

	/// <summary>
	/// Detaches the listeners that Initialize attached to the mana, order, show, Done, Cancel,
	/// search and clear controls.
	/// </summary>
	private void OnDestroy()
	{
		View.manaColorless.onValueChanged.RemoveListener(OnValueChange);
		View.manaGreen.onValueChanged.RemoveListener(OnValueChange);
		View.manaRed.onValueChanged.RemoveListener(OnValueChange);
		View.manaBlack.onValueChanged.RemoveListener(OnValueChange);
		View.manaBlue.onValueChanged.RemoveListener(OnValueChange);
		View.manaWhite.onValueChanged.RemoveListener(OnValueChange);

		View.orderAZ.onValueChanged.RemoveListener(OnSortingChange);
		View.orderZA.onValueChanged.RemoveListener(OnSortingChange);
		View.ShowFiltersToggle.onValueChanged.RemoveListener(OnToggleFilters);
		View.DoneButton.onClick.RemoveListener(OnCloseFilters);
		View.CancelButton.onClick.RemoveListener(OnCloseFilters);

		View.SearchInputField.onValueChanged.RemoveListener(OnInputFieldValueChange);
		View.ClearFilters.onValueChanged.RemoveListener(OnQuickClearFilters);
		View.ClearFiltersButton.onClick.RemoveListener(OnClearFiltersBtn);
	}

	private void OnSortingChange(bool bValue)
	{
		// A false value means this toggle is being turned off and is ignored. The toggle being
		// turned on then decides the direction.
		if (!bValue)
		{
			return;
		}

		IsChanged = true;

		if (View.orderAZ.isOn)
		{
			m_bIsAZ = true;
		}
		else if (View.orderZA.isOn)
		{
			m_bIsAZ = false;
		}
		
		View.DoneButton.gameObject.SetActive(true);
		View.CancelButton.gameObject.SetActive(false);
	}

	private void OnClearFiltersBtn()
    {
		// Setting isOn raises ClearFilters.onValueChanged, so OnQuickClearFilters(true) does the
		// actual reset. If the toggle is already on, no event fires.
		View.ClearFilters.isOn = true;
    }

	/// <summary>
	/// Clears every filter when bValue is true, and raises OnFilterChanged in either case. Turning
	/// off a toggle that was on fires OnValueChange, and emptying the search text fires
	/// OnInputFieldValueChange, so IsChanged can become true during the reset. The Done/Cancel
	/// choice at the end reads IsChanged after those handlers have run.
	/// </summary>
	public void OnQuickClearFilters(bool bValue)
	{
		if (bValue)
		{
			// Mana

			View.manaColorless.isOn = false;
			View.manaGreen.isOn = false;
			View.manaRed.isOn = false;
			View.manaBlack.isOn = false;
			View.manaBlue.isOn = false;
			View.manaWhite.isOn = false;

			// Sets

			View.setOrigins.isOn = false;
			View.setBFZ.isOn = false;
			View.setGatewatch.isOn = false;
			View.setSOI.isOn = false;
			View.setEMN.isOn = false;
			View.setKLD.isOn = false;
			View.setAER.isOn = false;
			View.setAKH.isOn = false;
			View.setHOU.isOn = false;
			View.setXLN.isOn = false;
			View.setRIX.isOn = false;
			View.setDOM.isOn = false;
			View.setM19.isOn = false;
			View.setGRN.isOn = false;
			View.setHolidays.isOn = false;

			// The map holds all 27 series, so this also turns off sets with no line above, such as
			// RNA or JUD. Toggles already turned off raise no further event.
			foreach (Toggle pSetToggle in m_dSetTogglesIndex.Values)
			{
				pSetToggle.isOn = false;
			}

			View.locked.isOn = false;
			View.unlocked.isOn = false;

			// Search input field

			View.SearchInputField.text = string.Empty;

			// Resetting the trigger toggle re-enters this method with false, which only raises
			// OnFilterChanged. It also lets the next press of ClearFiltersButton fire again.
			View.ClearFilters.isOn = false;
			View.ClearFilters.gameObject.SetActive(false);
			View.ClearFiltersButton.gameObject.SetActive(false);
			View.DoneButton.gameObject.SetActive(IsChanged);
			View.CancelButton.gameObject.SetActive(!IsChanged);
		}

		OnFilterChanged.Invoke();
	}

	/// <summary>
	/// Shared handler for every mana and set toggle; the bool is not read. It recomputes whether
	/// any filter is still in force and shows or hides both clear controls to match. Example: with
	/// only manaRed on and the search empty, unchecking it makes all three checks true, so both
	/// clear controls hide.
	/// </summary>
	private void OnValueChange(bool value)
	{
		IsChanged = true;

		if (AllManaOff() && AllSetsOff() && AllStatusOff() && string.IsNullOrEmpty(View.SearchInputField.text))
		{
			View.ClearFilters.gameObject.SetActive(false);
			View.ClearFiltersButton.gameObject.SetActive(false);
		}
		else
		{
			View.ClearFilters.gameObject.SetActive(true);
			View.ClearFiltersButton.gameObject.SetActive(true);
		}

		View.DoneButton.gameObject.SetActive(true);
		View.CancelButton.gameObject.SetActive(false);
	}

	private void OnInputFieldValueChange(string sValue)
	{
		IsChanged = true;

		// Any text counts as a filter. Empty text hides the clear controls only if no toggle
		// filter is on; otherwise they stay as they were.
		if (!string.IsNullOrEmpty(sValue))
		{
			View.ClearFilters.gameObject.SetActive(true);
			View.ClearFiltersButton.gameObject.SetActive(true);
		}
		else if (AllManaOff() && AllSetsOff() && AllStatusOff())
		{
			View.ClearFilters.gameObject.SetActive(false);
			View.ClearFiltersButton.gameObject.SetActive(false);
		}

		View.DoneButton.gameObject.SetActive(true);
		View.CancelButton.gameObject.SetActive(false);
	}

	/// <summary>
	/// Raises OnFilterChanged first, then turns the show toggle off. If that toggle was on, this
	/// fires OnToggleFilters(false) and starts the hide tween.
	/// </summary>
	public void OnCloseFilters()
	{
		OnFilterChanged.Invoke();
		View.ShowFiltersToggle.isOn = false;
	}

	/// <summary>
	/// Closes only for non-empty text; an empty string does nothing.
	/// </summary>
	public void OnCloseFilters(string sText)
	{
		if (!string.IsNullOrEmpty(sText))
		{
			OnCloseFilters();
		}
	}
	
	/// <summary>
	/// Tints the show toggle with SelectedColor while open and white while closed, then starts the
	/// matching tween coroutine.
	/// </summary>
	private void OnToggleFilters(bool bShow)
	{
		if (bShow)
		{
			View.ShowFiltersToggle.targetGraphic.color = View.SelectedColor;
			StartCoroutine(ShowAndWait(View.ShowFiltersTween));
		}
		else
		{
			View.ShowFiltersToggle.targetGraphic.color = Color.white;
			StartCoroutine(HideFilters(View.ShowFiltersTween));
		}
	}

	/// <summary>
	/// base.Initialize must run first so that View refers to the new view. The toggles are reset
	/// before any listener is added, so these resets do not run OnValueChange or set IsChanged. A
	/// set whose series is in InactiveSeries is turned off and its GameObject hidden.
	/// </summary>
	public override void Initialize(UGUIAvatarFilterView view)
	{
		base.Initialize(view);

		View.manaColorless.isOn = false;
		View.manaGreen.isOn = false;
		View.manaRed.isOn = false;
		View.manaBlack.isOn = false;
		View.manaBlue.isOn = false;
		View.manaWhite.isOn = false;

		View.setOrigins.isOn = false;
		View.setOrigins.gameObject.SetActive(!InactiveSeries.Contains(SeriesType.Origins));
		View.setBFZ.isOn = false;
		View.setBFZ.gameObject.SetActive(!InactiveSeries.Contains(SeriesType.BFZ));
		View.setGatewatch.isOn = false;
		View.setGatewatch.gameObject.SetActive(!InactiveSeries.Contains(SeriesType.Gatewatch));
		View.setSOI.isOn = false;
		View.setSOI.gameObject.SetActive(!InactiveSeries.Contains(SeriesType.SOI));
		View.setEMN.isOn = false;
		View.setEMN.gameObject.SetActive(!InactiveSeries.Contains(SeriesType.EMN));
		View.setKLD.isOn = false;
		View.setKLD.gameObject.SetActive(!InactiveSeries.Contains(SeriesType.KLD));
		View.setAER.isOn = false;
		View.setAER.gameObject.SetActive(!InactiveSeries.Contains(SeriesType.AER));
		View.setAKH.isOn = false;
		View.setAKH.gameObject.SetActive(!InactiveSeries.Contains(SeriesType.AKH));
		View.setHOU.isOn = false;
		View.setHOU.gameObject.SetActive(!InactiveSeries.Contains(SeriesType.HOU));
		View.setXLN.isOn = false;
		View.setXLN.gameObject.SetActive(!InactiveSeries.Contains(SeriesType.XLN));
		View.setRIX.isOn = false;
		View.setRIX.gameObject.SetActive(!InactiveSeries.Contains(SeriesType.RIX));
		View.setDOM.isOn = false;
		View.setDOM.gameObject.SetActive(!InactiveSeries.Contains(SeriesType.DOM));
		View.setM19.isOn = false;
		View.setM19.gameObject.SetActive(!InactiveSeries.Contains(SeriesType.M19));
		View.setDuelDecks_NissaVsEldrazi.isOn = false;
		View.setDuelDecks_NissaVsEldrazi.gameObject.SetActive(!InactiveSeries.Contains(SeriesType.DuelDecks_NissaVsEldrazi));
		View.setGRN.isOn = false;
		View.setGRN.gameObject.SetActive(!InactiveSeries.Contains(SeriesType.GRN));
		View.setHolidays.isOn = false;
		View.setHolidays.gameObject.SetActive(!InactiveSeries.Contains(SeriesType.Holidays));
		View.setRNA.isOn = false;
		View.setRNA.gameObject.SetActive(!InactiveSeries.Contains(SeriesType.RNA));
		View.setWAR.isOn = false;
		View.setWAR.gameObject.SetActive(!InactiveSeries.Contains(SeriesType.WAR));
		View.setM20.isOn = false;
		View.setM20.gameObject.SetActive(!InactiveSeries.Contains(SeriesType.M20));
		View.setELD.isOn = false;
		View.setELD.gameObject.SetActive(!InactiveSeries.Contains(SeriesType.ELD));
		View.setTHB.isOn = false;
		View.setTHB.gameObject.SetActive(!InactiveSeries.Contains(SeriesType.THB));
		View.setDVK.isOn = false;
		View.setDVK.gameObject.SetActive(!InactiveSeries.Contains(SeriesType.DVK));
		View.setIKO.isOn = false;
		View.setIKO.gameObject.SetActive(!InactiveSeries.Contains(SeriesType.IKO));
		View.setODY.isOn = false;
		View.setODY.gameObject.SetActive(!InactiveSeries.Contains(SeriesType.ODY));
		View.setTOR.isOn = false;
		View.setTOR.gameObject.SetActive(!InactiveSeries.Contains(SeriesType.TOR));
		View.setM21.isOn = false;
		View.setM21.gameObject.SetActive(!InactiveSeries.Contains(SeriesType.M21));
		View.setJUD.isOn = false;
		View.setJUD.gameObject.SetActive(!InactiveSeries.Contains(SeriesType.JUD));

		// Selects the order toggle that matches the remembered direction.
		if (m_bIsAZ)
		{
			View.orderAZ.Select();
		}
		else
		{
			View.orderZA.Select();
		}
		
		View.locked.isOn = false;
		View.unlocked.isOn = false;

		View.DoneButton.gameObject.SetActive(true);
		View.CancelButton.gameObject.SetActive(false);

		View.manaColorless.onValueChanged.AddListener(OnValueChange);
		View.manaGreen.onValueChanged.AddListener(OnValueChange);
		View.manaRed.onValueChanged.AddListener(OnValueChange);
		View.manaBlack.onValueChanged.AddListener(OnValueChange);
		View.manaBlue.onValueChanged.AddListener(OnValueChange);
		View.manaWhite.onValueChanged.AddListener(OnValueChange);

		View.setOrigins.onValueChanged.AddListener(OnValueChange);
		View.setBFZ.onValueChanged.AddListener(OnValueChange);
		View.setGatewatch.onValueChanged.AddListener(OnValueChange);
		View.setSOI.onValueChanged.AddListener(OnValueChange);
		View.setEMN.onValueChanged.AddListener(OnValueChange);
		View.setKLD.onValueChanged.AddListener(OnValueChange);
        View.setAER.onValueChanged.AddListener(OnValueChange);
        View.setAKH.onValueChanged.AddListener(OnValueChange);
        View.setHOU.onValueChanged.AddListener(OnValueChange);
        View.setXLN.onValueChanged.AddListener(OnValueChange);
		View.setRIX.onValueChanged.AddListener(OnValueChange);
		View.setDOM.onValueChanged.AddListener(OnValueChange);
		View.setM19.onValueChanged.AddListener(OnValueChange);
		View.setGRN.onValueChanged.AddListener(OnValueChange);
		View.setHolidays.onValueChanged.AddListener(OnValueChange);
		View.setDuelDecks_NissaVsEldrazi.onValueChanged.AddListener(OnValueChange);
		View.setRNA.onValueChanged.AddListener(OnValueChange);
		View.setWAR.onValueChanged.AddListener(OnValueChange);
		View.setM20.onValueChanged.AddListener(OnValueChange);
		View.setELD.onValueChanged.AddListener(OnValueChange);
		View.setTHB.onValueChanged.AddListener(OnValueChange);
		View.setDVK.onValueChanged.AddListener(OnValueChange);
		View.setIKO.onValueChanged.AddListener(OnValueChange);
		View.setODY.onValueChanged.AddListener(OnValueChange);
		View.setTOR.onValueChanged.AddListener(OnValueChange);
		View.setM21.onValueChanged.AddListener(OnValueChange);
		View.setJUD.onValueChanged.AddListener(OnValueChange);

		View.orderAZ.onValueChanged.AddListener(OnSortingChange);
		View.orderZA.onValueChanged.AddListener(OnSortingChange);
		View.ShowFiltersToggle.onValueChanged.AddListener(OnToggleFilters);
		View.DoneButton.onClick.AddListener(OnCloseFilters);
		View.CancelButton.onClick.AddListener(OnCloseFilters);

		View.SearchInputField.onValueChanged.AddListener(OnInputFieldValueChange);
		View.ClearFilters.onValueChanged.AddListener(OnQuickClearFilters);
		View.ClearFiltersButton.onClick.AddListener(OnClearFiltersBtn);

		// Collects the view's direct children. The 'as' cast stores null for any child that is not
		// a RectTransform.
		ChildrenTransforms = new List<RectTransform>();

		for (int i = 0; i < View.gameObject.transform.childCount; i++)
		{
			ChildrenTransforms.Add(View.gameObject.transform.GetChild(i) as RectTransform);
		}

		LayoutElement = View.gameObject.GetComponent<LayoutElement>();
		// Cleared first because Dictionary.Add throws on a key that is already present, which
		// would happen if Initialize ran again.
		m_dSetTogglesIndex.Clear();
		m_dSetTogglesIndex.Add(SeriesType.Origins, View.setOrigins);
		m_dSetTogglesIndex.Add(SeriesType.BFZ, View.setBFZ);
		m_dSetTogglesIndex.Add(SeriesType.Gatewatch, View.setGatewatch);
		m_dSetTogglesIndex.Add(SeriesType.SOI, View.setSOI);
		m_dSetTogglesIndex.Add(SeriesType.EMN, View.setEMN);
		m_dSetTogglesIndex.Add(SeriesType.KLD, View.setKLD);
		m_dSetTogglesIndex.Add(SeriesType.AER, View.setAER);
		m_dSetTogglesIndex.Add(SeriesType.AKH, View.setAKH);
		m_dSetTogglesIndex.Add(SeriesType.HOU, View.setHOU);
		m_dSetTogglesIndex.Add(SeriesType.XLN, View.setXLN);
		m_dSetTogglesIndex.Add(SeriesType.RIX, View.setRIX);
		m_dSetTogglesIndex.Add(SeriesType.DOM, View.setDOM);
		m_dSetTogglesIndex.Add(SeriesType.M19, View.setM19);
		m_dSetTogglesIndex.Add(SeriesType.DuelDecks_NissaVsEldrazi, View.setDuelDecks_NissaVsEldrazi);
		m_dSetTogglesIndex.Add(SeriesType.GRN, View.setGRN);
		m_dSetTogglesIndex.Add(SeriesType.Holidays, View.setHolidays);
		m_dSetTogglesIndex.Add(SeriesType.RNA, View.setRNA);
		m_dSetTogglesIndex.Add(SeriesType.WAR, View.setWAR);
		m_dSetTogglesIndex.Add(SeriesType.M20, View.setM20);
		m_dSetTogglesIndex.Add(SeriesType.ELD, View.setELD);
		m_dSetTogglesIndex.Add(SeriesType.THB, View.setTHB);
		m_dSetTogglesIndex.Add(SeriesType.DVK, View.setDVK);
		m_dSetTogglesIndex.Add(SeriesType.IKO, View.setIKO);
		m_dSetTogglesIndex.Add(SeriesType.ODY, View.setODY);
		m_dSetTogglesIndex.Add(SeriesType.TOR, View.setTOR);
		m_dSetTogglesIndex.Add(SeriesType.M21, View.setM21);
		m_dSetTogglesIndex.Add(SeriesType.JUD, View.setJUD);
	}

	// Helper functions

	private bool AllManaOff()
	{
		// A toggle counts only if it is on and IsActive reports it active and enabled. The search
		// stops at the first one found.
		if (View.manaColorless.isOn && View.manaColorless.IsActive())
		{
			return false;
		}

		if (View.manaGreen.isOn && View.manaGreen.IsActive())
		{
			return false;
		}

		if (View.manaRed.isOn && View.manaRed.IsActive())
		{
			return false;
		}

		if (View.manaBlack.isOn && View.manaBlack.IsActive())
		{
			return false;
		}

		if (View.manaBlue.isOn && View.manaBlue.IsActive())
		{
			return false;
		}

		if (View.manaWhite.isOn && View.manaWhite.IsActive())
		{
			return false;
		}

		return true;
	}

	/// <summary>
	/// Same rule as AllManaOff, applied to the locked and unlocked toggles.
	/// </summary>
	private bool AllStatusOff()
	{
		if (View.locked.isOn && View.locked.IsActive())
		{
			return false;
		}

		if (View.unlocked.isOn && View.unlocked.IsActive())
		{
			return false;
		}

		return true;
	}

	/// <summary>
	/// The explicit checks cover a subset of the sets. The loop over the map then checks all 27, so
	/// sets like WAR or JUD are still counted. A hidden set toggle that is still on does not count.
	/// </summary>
	private bool AllSetsOff()
	{
		if (View.setOrigins.isOn && View.setOrigins.IsActive())
		{
			return false;
		}

		if (View.setBFZ.isOn && View.setBFZ.IsActive())
		{
			return false;
		}

		if (View.setGatewatch.isOn && View.setGatewatch.IsActive())
		{
			return false;
		}

		if (View.setSOI.isOn && View.setSOI.IsActive())
		{
			return false;
		}

		if (View.setEMN.isOn && View.setEMN.IsActive())
		{
			return false;
		}
		
		if (View.setKLD.isOn && View.setKLD.IsActive())
		{
			return false;
		}

		if (View.setAER.isOn && View.setAER.IsActive())
		{
			return false;
		}

		if (View.setAKH.isOn && View.setAKH.IsActive())
		{
			return false;
		}

		if (View.setHOU.isOn && View.setHOU.IsActive())
		{
			return false;
		}

		if (View.setXLN.isOn && View.setXLN.IsActive())
		{
			return false;
		}

		if (View.setRIX.isOn && View.setRIX.IsActive())
		{
			return false;
		}

		if (View.setDOM.isOn && View.setDOM.IsActive())
		{
			return false;
		}

		if (View.setM19.isOn && View.setM19.IsActive())
		{
			return false;
		}

		if (View.setDuelDecks_NissaVsEldrazi.isOn && View.setDuelDecks_NissaVsEldrazi.IsActive())
		{
			return false;
		}

		if (View.setGRN.isOn && View.setGRN.IsActive())
		{
			return false;
		}

		if (View.setHolidays.isOn && View.setHolidays.IsActive())
		{
			return false;
		}

		foreach (Toggle pSetToggle in m_dSetTogglesIndex.Values)
		{
			if (pSetToggle.isOn && pSetToggle.IsActive())
			{
				return false;
			}
		}

		return true;
	}

	/// <summary>
	/// Waits for any running tween to finish, then plays the show tween. The show toggle is
	/// disabled while it plays so the panel cannot be toggled mid-animation.
	/// </summary>
	private IEnumerator ShowAndWait(TweenGroup pTweenGroup)
	{
		while (IsTweening)
		{
			yield return null;
		}

		IsOpened = true;
		IsTweening = true;
		View.ShowFiltersToggle.interactable = false;
		yield return StartCoroutine(pTweenGroup.PlayAndWait());
		View.ShowFiltersToggle.interactable = true;
		IsTweening = false;
	}

	/// <summary>
	/// Reverses the group, plays it to close the panel, then reverses it back so the next
	/// ShowAndWait plays forward. Once closed, it clears IsChanged and IsOpened and shows the Done
	/// button.
	/// </summary>
	private IEnumerator HideFilters(TweenGroup pTweenGroup)
	{
		while (IsTweening)
		{
			yield return null;
		}

		IsTweening = true;
		View.ShowFiltersToggle.interactable = false;
		pTweenGroup.ReverseAll();
		yield return StartCoroutine(pTweenGroup.PlayAndWait());
		pTweenGroup.ReverseAll();
		View.ShowFiltersToggle.interactable = true;

		IsTweening = false;
		IsChanged = false;
		IsOpened = false;
		View.DoneButton.gameObject.SetActive(true);
	}
}
