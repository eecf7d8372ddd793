/*
 * Shows or hides a bottom menu anchor based on the selected story tab and on whether the account
 * has a current plane. Start runs an update for the tab selected at that moment, then listens for
 * tab changes and for plane select and exit events. The four properties are not set here and must
 * be assigned before Start runs. Tab 0 shows the menu only with no current plane, tab 1 always
 * shows it, and any other tab hides it.
 */
using UnityEngine;
using System.Collections;
using Lorrorio.Core;
using MTGPQ.Controller;
using MTGPQ.Service;
using MTGPQ.Events;
using MTGPQ.Model;

namespace MTGPQ.Controller
{
	public class StoryModeController : MonoBehaviour {
		public IPlaneEventDispatcher			EventDispatcher { get; set; }
		public IAccountService 					AccountService { get; set; }
		public GameObject 						BottomMenuAnchor { get; set; }														
		public UGUITabView 						TabView { get; set; }

		public void Start () {
			Lorrorio.Core.CoroutineHelper.Instance.StartCoroutine(UpdateStoryMode(TabView.GetSelectedTab()));
			EventDispatcher.OnSelectPlaneEvent.AddListener(OnPlaneSelected);
			EventDispatcher.OnExitPlaneEvent.AddListener(OnExitPlane);
			TabView.OnTabChanged.AddListener(OnStoryTabChanged);
		}

		private void OnStoryTabChanged(int index) {
			Lorrorio.Core.CoroutineHelper.Instance.StartCoroutine(UpdateStoryMode(index));
		}

		private IEnumerator UpdateStoryMode(int index) {
			BottomMenuAnchor.SetActive(false);

			if (index == 0)
			{
				// On tab 0 the menu is shown only when GetCurrentPlane returns null or an empty
				// string, so an account with a stored plane keeps it hidden.
				BottomMenuAnchor.SetActive(string.IsNullOrEmpty(AccountService.GetCurrentPlane()));
				
			}
			else if (index == 1)
			{
				BottomMenuAnchor.SetActive(true);
			}
			else
			{
				BottomMenuAnchor.SetActive(false);
			}

			yield break;
		}

		private void OnPlaneSelected(MTGPQ.Model.Plane plane) {
			// Plane select and exit events change the menu only while tab 0 is selected, which
			// keeps them in line with the tab 0 rule in UpdateStoryMode.
			if (TabView.GetSelectedTab() == 0) {
				BottomMenuAnchor.SetActive(false);
			}
		}

		private void OnExitPlane() {
			if (TabView.GetSelectedTab() == 0) {
				BottomMenuAnchor.SetActive(true);
			}
		}
    }
}
