/*
 * Sets up the guild screen's sections and opens it on its first tab. Awake registers visibility
 * rules: the your-guild, top-guild and search sections are always on, while guild creation, guild
 * profile and popup follow flags on the GuildController. A coroutine then applies these rules
 * through UpdateView and selects tab 0 immediately.
 */
using UnityEngine;

namespace MTGPQ.View
{
	public class GuildTopView : GuildViewBase
	{
		[Header("Main Panel")]
		public GameObject MainPanel;
		public GameObject TabObject;
		public GameObject YourGuild;
		public GameObject TopGuild;
		public GameObject Search;
		public GameObject SearchRandom;
		public GameObject SearchByName;

		[Header("Guild Creation")]
		public GameObject CreateGuild;

		[Header("Guild Profile")]
		public GameObject GuildProfile;

		[Header("Popup")]
		public GameObject Popup;

		private void Awake()
		{
			ShouldBeEnabled[YourGuild] = () => true;
			ShouldBeEnabled[TopGuild] = () => true;
			ShouldBeEnabled[Search] = () => true;

			ShouldBeEnabled[CreateGuild] = () => TopController.ShowingGuildManagementScreen;
			ShouldBeEnabled[GuildProfile] = () => TopController.ShowingGuildProfileScreen;
			ShouldBeEnabled[Popup] = () => TopController.ShowingPopupScreen;

			SetInitialState();
		}


		private void SetInitialState()
		{
			StartCoroutine(SetSelected(0, true));
		}

		private System.Collections.IEnumerator SetSelected(int tab, bool immediate)
		{
			// Waiting until the end of the frame lets the rules and tab selection run after the
			// first frame's Start calls.
			yield return new WaitForEndOfFrame();
			UpdateView();
			TabObject.GetComponent<UGUITabView>().SetSelectedTab(tab, immediate);
		}
	}
}
