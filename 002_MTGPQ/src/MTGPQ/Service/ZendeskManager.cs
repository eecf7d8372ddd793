/*
 * Configures the Zendesk support bridge with the current user's identity and sets custom fields
 * with client, data and server versions, login type and device details. OpenHelpCenter reruns this
 * setup before each opening, so the fields reflect the user profile and version model at that
 * moment.
 */
using System.Collections;
using Lorrorio.Localization;
using Lorrorio.Unity.BuildTools;
using Lorrorio.Core;
using ZendeskSDK;

namespace MTGPQ.Service
{
public class ZendeskManager : SingletonBehaviour<ZendeskManager>
{
  public void Initialize()
  {
    // The username serves as the display name and as the local part of a placeholder email
    // address.
    ZendeskBridge.Initialize(this.gameObject, ApplicationContextProxy.UserProfile.Username, ApplicationContextProxy.UserProfile.Username + "@guest-account.example", ApplicationContextProxy.UserProfile.ProfileId);
    string sClientVersion = string.Format("{0}: {1}.{2}", Localization.GetString("Settings_ClientVersion"), BuildInfo.AppVersionId, BuildInfo.AppBuildId);
    string sDataVersion = string.Format("{0}: {1}", Localization.GetString("Settings_DataVersion"), ApplicationContextProxy.VersionModel.LatestDataVersion);
    string sServerVersion = string.Format("{0}: {1}", Localization.GetString("Settings_ServerVersion"), ApplicationContextProxy.VersionModel.LatestServerVersion);
    // Reported as Facebook only when the profile has a Facebook link; every other profile counts
    // as Guest.
    string sLoginType = !ApplicationContextProxy.UserProfile.HasFacebook ? "Guest" : "Facebook";
    ZDKConfig.SetCustomFields(new Hashtable() { { 24672226, ApplicationContextProxy.UserProfile.Identifier }, { 23435558, ApplicationContextProxy.UserProfile.ProfileId }, { 24623363, sClientVersion }, { 24672266, sDataVersion }, { 24672286, sServerVersion }, { 24672306, sLoginType }, { 23424817, UnityEngine.SystemInfo.operatingSystem }, { 24623383, UnityEngine.SystemInfo.deviceModel } });
  }

  public void OpenHelpCenter()
  {
    this.Initialize();
    ZendeskBridge.OpenHelpCenter();
  }
}
}
