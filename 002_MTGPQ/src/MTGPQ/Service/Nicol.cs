/*
 * Tracks a tester mode. Bolas is true only when the user profile marks the user as a tester and
 * the GodPharaoh toggle, stored in PlayerPrefs, is on. Initialize subscribes to profile updates
 * and loads the toggle. While the user is a tester, holding any key for more than four seconds
 * with the settings scene loaded flips the toggle. The static Setup methods colour a NicolObject
 * button by a product's date and segment availability, and a click shows a popup with the ranges
 * formatted by ParseDates. OnGUI draws a label while Bolas is true.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

using Solmevio.Utils.UnityPrefs;

using MTGPQ.Data;
using MTGPQ.Events;
using MTGPQ.Utilities;

namespace MTGPQ.Service
{
	public class Nicol : MonoBehaviour
	{
		/// <summary>
		/// The tester flag from the profile. It enables the key-hold toggle in Update even when
		/// GodPharaoh is off.
		/// </summary>
		private bool _bolas;
		private bool m_bGodPharaoh;
		
		/// <summary>
		/// Raised when the tester flag changes and after a key-hold toggle. NicolObject instances
		/// listen to it.
		/// </summary>
		public static event System.Action OnBolasChanged;
		protected void Update()
		{
			if (_bolas)
				ScorpionsSting();	
		}
		
		public bool Bolas
		{
			// For example, a tester with GodPharaoh off gets false here, so indicators stay
			// hidden.
			get { return _bolas && GodPharaoh; }
			private set
			{
				if (_bolas != value)
				{
					_bolas = value;
					if (OnBolasChanged != null)
						OnBolasChanged();
				}
			}
		}

		public bool Tester { get { return _bolas; } }

		public void Initialize()
		{
			ApplicationContextProxy.UserProfile.OnInfoUpdated += OnProfileUpdated;
			m_bGodPharaoh = PlayerPrefsX.GetBool("Nicol.Bolas.GodPharaoh");
		}

		private void OnDestroy()
		{
			// Skips the unsubscribe when the ApplicationContextProxy no longer exists.
			if (ApplicationContextProxy.Exists)
			{
				ApplicationContextProxy.UserProfile.OnInfoUpdated -= OnProfileUpdated;
			}
		}

		private void OnProfileUpdated()
		{
			Bolas = ApplicationContextProxy.UserProfile.Tester;
		}

		/// <summary>
		/// Writes one block per range, separated by a newline and coloured by its relation to now:
		/// grey for past, green for now, orange for future. An empty list returns "Always
		/// Available".
		/// </summary>
		public static string ParseDates(List<DateRange> dates)
		{
			string output = null;
			for (int i = 0; i < dates.Count; ++i)
			{
				// A null output marks the first range, so no leading newline is added before it.
				if (output == null)
				{
					output = string.Empty;
				}
				else
				{
					output += "\n";
				}
				string displayDate;
				GameDebugUtils.RelativeDateType dateTimeEnum;
				GameDebugUtils.GetDateRangeRelativeDisplay(dates[i], out displayDate, out dateTimeEnum);
				if (dateTimeEnum == GameDebugUtils.RelativeDateType.Past)
				{
					output += "<color=#999999>";
				}
				else if (dateTimeEnum == GameDebugUtils.RelativeDateType.Now)
				{
					output += "<color=green>";
				}
				else if (dateTimeEnum == GameDebugUtils.RelativeDateType.Future)
				{
					output += "<color=#FF8000>";
				}
				output += string.Format("Start: {0}\n", NetworkTime.UnixTimeStampToDateTime(dates[i].StartDate));
				output += string.Format("End: {0}\n", NetworkTime.UnixTimeStampToDateTime(dates[i].EndDate));
				output += string.Format("{0}\n", displayDate);
				output += "</color>";
				output += "-------\n";
			}
			if (output == null)
			{
				output = "Always Available";
			}

			return output;
		}

		public static void Setup(GameObject pGameObject, MTGPQ.Model.Product pProduct, MainMenuEventDispatcher pMainMenuEventDispatcher, DateRange pComingSoonRange = null)
		{
			string productName = pProduct.LocalizedName;
			List<DateRange> dates = pProduct.Dates;
			List<MTGPQ.Data.SegmentData> vVisibleSegments = pProduct.VisibleSegments;

			Setup(pGameObject, productName, dates, pMainMenuEventDispatcher, pComingSoonRange, vVisibleSegments);
		}

		public static void Setup(GameObject pGameObject, string sName, List<DateRange> lDates, MainMenuEventDispatcher pMainMenuEventDispatcher, DateRange pComingSoonRange = null, List<MTGPQ.Data.SegmentData> lVisibleSegments = null)
		{
			// Does nothing unless the mode is on. The search below includes inactive children
			// because NicolObject deactivates itself while Bolas is false.
			if (!ApplicationContextProxy.Nicol.Bolas) return;

			NicolObject NicoIndicator = pGameObject.GetComponentInChildren<NicolObject>(true);
			if (NicoIndicator != null)
			{
				Button pButtonComponent = NicoIndicator.GetComponent<Button>();
				if (pButtonComponent != null)
				{
					Graphic graphic = pButtonComponent.GetComponent<Graphic>();
					if (graphic != null)
					{
						bool display = true;
						bool comingSoon = false;

						if (lDates != null && lDates.Count > 0)
						{
							// With no dates, display stays true. Otherwise it comes from
							// NetworkTime.IsInDateRangeList, and comingSoon is checked only when a
							// coming-soon range is given.
							display = NetworkTime.IsInDateRangeList(lDates);
							if (pComingSoonRange != null)
							{
								comingSoon = NetworkTime.IntersectsDateRanges(pComingSoonRange, lDates);
							}
						}
						if (lVisibleSegments != null)
						{
							// The &= means segment tags can only hide an entry, never show one.
							display &= ApplicationContextProxy.UserProfile.HasTag(lVisibleSegments);
						}
						if (pComingSoonRange != null)
						{
							// Green when displayable, orange when not displayable but the ranges
							// intersect the coming-soon range, red otherwise.
							graphic.color = display ? Color.green : (comingSoon ? new Color(1F, 0.5F, 0F) : Color.red);
						}
						else
						{
							graphic.color = display ? Color.green : Color.red;
						}
					}

					// Clearing the listeners first keeps a single click handler when Setup runs
					// again on the same button.
					pButtonComponent.onClick.RemoveAllListeners();
					pButtonComponent.onClick.AddListener(
						() =>
						{                       
                            string output = ParseDates(lDates);
                            
                            string visibleSegments = string.Empty;
                            if(lVisibleSegments != null && lVisibleSegments.Count > 0)
							{
                                visibleSegments = "Visible Segments:\n" + GameDebugUtils.GetSegmentDataDisplay(lVisibleSegments, true);
                                visibleSegments += "\n------------\n";
							}
                            
                            // Placeholder order puts the segments ({2}) before the dates ({1}),
                            // under the localized name.
                            output = string.Format("{0}\n------------\n{2}{1}", Lorrorio.Localization.Localization.GetString(sName), output, visibleSegments);

							pMainMenuEventDispatcher.Parameter = new GenericPopupParameters()
							{
								Layout = "NicolInfoPopup",
								Title = "Nicol Mode Dates (UTC)",
								Desc = output
							};
							pMainMenuEventDispatcher.TriggerEvent(MainMenuEvents.DisplayGenericPopup);
						}
					);
				}
			}
		}

		#region Keyboard on the spot Mode
		public bool GodPharaoh
		{
			get { return m_bGodPharaoh; }
			// Writes to PlayerPrefs only when the value changes, but logs on every assignment.
			set
			{
				if (m_bGodPharaoh != value)
				{
					m_bGodPharaoh = value;
					PlayerPrefsX.SetBool("Nicol.Bolas.GodPharaoh", value);
				}

				if (value) Debug.Log("Enabled");
				else Debug.Log("Disabled");
			}
		}

		protected void ScorpionsSting()
		{
			if (Input.anyKeyDown)
			{
				if (UnityEngine.SceneManagement.SceneManager.GetSceneByName("scene_UI_Settings").isLoaded)
				{
					// Restarting the coroutine on every new key press resets the hold timer.
					// StopAllCoroutines stops every coroutine on this behaviour.
					StopAllCoroutines();
					StartCoroutine(_ScorpionsSting());
				}
			}
		}

		protected IEnumerator _ScorpionsSting()
		{
			float fStart = Time.realtimeSinceStartup;

			// Polls each frame while any key is held. Real time is used, so the timeScale has no
			// effect. After more than 4 seconds it toggles once and stops; releasing the keys
			// earlier changes nothing.
			while (Input.anyKey)
			{
				yield return null;

				float fDif = Time.realtimeSinceStartup - fStart;
				if (fDif > 4f)
				{
					//Toggle indicator
					GodPharaoh = !GodPharaoh;

					//Notify
					if (OnBolasChanged != null)
						OnBolasChanged();

					break;
				}
			}

			yield break;
		}

		private static readonly GUIContent EnabledContent = new GUIContent("NICOL MODE");

		private void OnGUI()
		{
			if (Bolas)
			{
				using (new GUILayout.AreaScope(new Rect(0, 0, Screen.width, Screen.height)))
				using (new GUILayout.HorizontalScope())
				{
					GUILayout.FlexibleSpace();
					using (new GUILayout.VerticalScope())
					{
						GUILayout.FlexibleSpace();
						GUILayout.Label(EnabledContent, GUILayout.ExpandWidth(false), GUILayout.ExpandHeight(false));
					}
				}
			}
		}
		#endregion
	}
}
