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
    ZendeskBridge.Initialize(this.gameObject, ApplicationContextProxy.UserProfile.Username, ApplicationContextProxy.UserProfile.Username + "@guest-account.example", ApplicationContextProxy.UserProfile.ProfileId);
    string str1 = string.Format("{0}: {1}.{2}", (object) Localization.GetString("Settings_ClientVersion"), (object) BuildInfo.AppVersionId, (object) BuildInfo.AppBuildId);
    string str2 = string.Format("{0}: {1}", (object) Localization.GetString("Settings_DataVersion"), (object) ApplicationContextProxy.VersionModel.LatestDataVersion);
    string str3 = string.Format("{0}: {1}", (object) Localization.GetString("Settings_ServerVersion"), (object) ApplicationContextProxy.VersionModel.LatestServerVersion);
    string str4 = !ApplicationContextProxy.UserProfile.HasFacebook ? "Guest" : "Facebook";
    ZDKConfig.SetCustomFields(new Hashtable() { { (object) 24672226, (object) ApplicationContextProxy.UserProfile.Identifier }, { (object) 23435558, (object) ApplicationContextProxy.UserProfile.ProfileId }, { (object) 24623363, (object) str1 }, { (object) 24672266, (object) str2 }, { (object) 24672286, (object) str3 }, { (object) 24672306, (object) str4 }, { (object) 23424817, (object) UnityEngine.SystemInfo.operatingSystem }, { (object) 24623383, (object) UnityEngine.SystemInfo.deviceModel } });
  }

  public void OpenHelpCenter()
  {
    this.Initialize();
    ZendeskBridge.OpenHelpCenter();
  }
}
}
