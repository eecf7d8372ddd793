/*
 * Popup announcing new features once per app version. IsNewVersion is true only when the
 * show_feature_popup config flag is on and the version saved in PlayerPrefs is empty or differs
 * from the build's version id. Both buttons close the popup, and Check Now first dispatches the
 * player profile event.
 */
using MTGPQ.Events;


using UnityEngine;


namespace MTGPQ.View
{
	public class UGUINewFeatureView : MonoBehaviour {

		private const string PREFS_KEY_PATH = "UGUINewFeatureView.m_sVersion";

#pragma warning disable CS0649
		[SerializeField]
		private MainMenuEventDispatcher _eventDispatcher;
#pragma warning restore CS0649


		public void OnClickLater()
		{
			Debug.Log ("OnClickLater");

			Close ();
		}

		public void OnClickCheckNow()
		{
			if (_eventDispatcher != null) 
			{
				_eventDispatcher.TriggerEvent(MainMenuEvents.PlayerProfile);
			}

			Close ();
		}
		/// <summary>
		/// Saving the current version keeps IsNewVersion false until the build version id changes.
		/// </summary>
		protected void Close()
		{
			gameObject.SetActive (false);
			HideFeatureView();
		}

		public static string GetCurrentVersion()
		{
            return Lorrorio.Unity.BuildTools.BuildInfo.AppVersionId;
		}

		public static bool IsNewVersion()
		{
			bool bResult = false;

            bool bDisplay = Utilities.GameUtility.GetConfigurationValueBool("show_feature_popup", false);

			if(bDisplay)
			{
				string sVersion = PlayerPrefs.GetString(PREFS_KEY_PATH);
				if(string.IsNullOrEmpty(sVersion))
				{
					bResult = true;
				}
				else if(sVersion != GetCurrentVersion())
				{
					bResult = true;
				}
			}

			return bResult;
		}
		
		public static void HideFeatureView()
		{
			PlayerPrefs.SetString(PREFS_KEY_PATH, GetCurrentVersion ());
		}
	}
}
