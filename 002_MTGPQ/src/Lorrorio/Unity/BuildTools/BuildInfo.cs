using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Newtonsoft.Json;
using UnityEngine;

namespace Lorrorio.Unity.BuildTools
{
	// The build's settings: a flat JSON object of dotted keys ("client.unity.app.VersionId",
	// "service.LorrorioGameGateway.app.RootUrl"...) shipped as Resources/BuildInfo.json.
	public static class BuildInfo
	{
		public class GameInfoData
		{
			public string BuildId { get { return GetString("client.unity.game.BuildId"); } }
			public string SceneLoadId { get { return GetString("client.unity.game.SceneLoadId"); } }
		}

		public class RefreshStatus
		{
			public RefreshStatus(bool isSuccess)
			{
				IsSuccess = isSuccess;
			}

			public bool IsSuccess { get; private set; }
		}

		private const string kResourceName = "BuildInfo";
		private static Dictionary<string, object> _datas;
		private static readonly GameInfoData _gameInfo = new GameInfoData();

		public static IDictionary<string, object> Datas
		{
			get
			{
				if (_datas == null)
				{
					_datas = Parse(Resources.Load<TextAsset>(kResourceName).text);
				}
				return _datas;
			}
		}

		public static void UpdateData(IDictionary<string, object> datas)
		{
			foreach (KeyValuePair<string, object> item in datas)
			{
				Datas[item.Key] = item.Value;
			}
		}

		// A build info downloaded for a custom build: its values override the shipped ones.
		public static void LoadCustomData(string json)
		{
			UpdateData(Parse(json));
		}

		// The shipped settings file is the only configuration source: there is nothing newer to fetch.
		public static IEnumerator<RefreshStatus> RefreshConfiguration(DefaultServiceURLProvider provider)
		{
			yield return new RefreshStatus(true);
		}

		#region App

		public static string AppId { get { return GetString("client.unity.app.Id"); } }
		public static string AppName { get { return GetString("client.unity.app.Name"); } }
		public static string AppProductName { get { return GetString("client.unity.app.ProductName"); } }
		public static string AppCompanyName { get { return GetString("client.unity.app.CompanyName"); } }
		public static string AppEnvId { get { return GetString("client.unity.app.EnvId"); } }
		public static string AppMilestoneId { get { return GetString("client.unity.app.MilestoneId"); } }
		public static string AppVersionId { get { return ConfiguredItemVersionId(ConfiguredItem.app); } }
		public static int AppBuildId { get { return ConfiguredItemBuildId(ConfiguredItem.app); } }
		public static string AppVersionBuildId { get { return GetString("client.unity.app.VersionBuildId"); } }
		public static string AppCommitId { get { return GetString("client.unity.app.CommitId"); } }
		public static string AppBranchId { get { return GetString("client.unity.app.BranchId"); } }
		public static BuildConfiguration AppBuildConfiguration { get { return GetEnum<BuildConfiguration>("client.unity.app.BuildConfiguration"); } }
		public static bool AppBuildIsRelease { get { return GetBool("client.unity.app.IsRelease"); } }
		public static bool AppAuthorizeDebugPanel { get { return GetBool("client.unity.app.AuthorizeDebugPanel"); } }
		public static string AppMinimumVersionId { get { return GetString("client.unity.app.MinimumVersionId"); } }
		public static int AppMinimumBuildId { get { return GetInt("client.unity.app.MinimumBuildId"); } }
		public static string AppMinimumVersionBuildId { get { return GetString("client.unity.app.MinimumVersionBuildId"); } }
		public static bool AppNeedsUpdate { get { return new Version(AppVersionBuildId) < new Version(AppMinimumVersionBuildId); } }
		public static StoreId AppStoreId { get { return GetEnum<StoreId>("client.unity.app.StoreId"); } }
		public static string AppFullLabel { get { return string.Format("{0}-{1}+{2}.{3}.{4}", AppId, AppVersionBuildId, AppBranchId, AppCommitId, AppEnvId); } }
		public static string AppShortLabel { get { return string.Format("{0}-{1}", AppId, AppVersionBuildId); } }
		public static GameInfoData GameInfo { get { return _gameInfo; } }
		public static TargetPlatform AppBuildTargetPlatform { get { return GetEnum<TargetPlatform>("client.unity.app.TargetPlatform"); } }
		public static TargetPlatformSubtarget AppBuildTargetPlatformSubtarget { get { return GetEnum<TargetPlatformSubtarget>("client.unity.app.TargetPlatformSubtarget"); } }
		public static bool AppAndroidNeedsAPKExpansionFiles { get { return GetBool("client.unity.app.AndroidNeedsAPKExpansionFiles"); } }
		public static int AppAndroidBuildVersionCode { get { return GetInt("client.unity.app.AndroidBuildVersionCode"); } }
		public static string BundleBuildIdentifier { get { return GetString("client.unity.app.BundleIdentifier"); } }

		public static string ConfiguredItemVersionId(ConfiguredItem item)
		{
			return GetString("client.unity." + item + ".VersionId");
		}

		public static int ConfiguredItemBuildId(ConfiguredItem item)
		{
			return GetInt("client.unity." + item + ".BuildId");
		}

		#endregion

		#region Network

		public static bool UseJsonSerialization { get { return GetBool("client.unity.network.UseJsonSerialization"); } }
		public static bool UseProxy { get { return GetBool("client.unity.network.UseProxy"); } }
		public static string ProxyAddress { get { return GetString("client.unity.network.ProxyAddress"); } }
		public static bool UseCache { get { return GetBool("client.unity.network.UseCache"); } }
		public static List<string> CacheRouteList { get { return GetList("client.unity.network.CacheRouteList"); } }
		public static int CacheTimeInSeconds { get { return GetInt("client.unity.network.CacheTimeInSeconds"); } }
		public static float KillSwitchTimeout { get { return GetFloat("client.unity.network.KillSwitchTimeout"); } }
		public static bool RequirePassword { get { return GetBool("client.unity.network.RequirePassword"); } }
		public static string SelectBuildInfoUrl { get { return GetString("client.unity.network.SelectBuildInfoUrl"); } }
		public static string GodfatherHostUrl { get { return GetString("client.unity.network.GodfatherHostUrl"); } }

		public static IEnumerable<string> ServiceConnectIdList(ServiceId serviceId, ConfiguredItem item)
		{
			return GetList(ServiceKey(serviceId, item, "ConnectIds"));
		}

		public static string ServiceAppBasedConnectRootUrl(ServiceId serviceId, ConfiguredItem item, string connectId)
		{
			return GetString(ServiceKey(serviceId, item, "RootUrl")) + "/" + connectId;
		}

		public static string ServiceFileBasedConnectRootUrl(ServiceId serviceId, ConfiguredItem item, string connectId)
		{
			string rootUrl = GetString(ServiceKey(serviceId, item, "RootUrl"));
			return connectId == null ? rootUrl : rootUrl + "/" + connectId;
		}

		public static string ServiceFileBasedConnectRootManifestUrl(ServiceId serviceId, ConfiguredItem item, string connectId)
		{
			return ServiceFileBasedConnectRootUrl(serviceId, item, connectId) + "/" + GetString(ServiceKey(serviceId, item, "Manifest"));
		}

		#endregion

		#region Store

		public static bool UseStoreHostId { get { return GetBool("client.unity.store.UseStoreHostId"); } }
		public static string StoreHostId { get { return GetString("client.unity.store.StoreHostId"); } }
		public static string StoreUrl { get { return GetString("client.unity.store.StoreUrl"); } }

		#endregion

		#region Analytics

		public static string Key { get { return GetString("client.unity.analytics.Key"); } }
		public static string CollectUrl { get { return GetString("client.unity.analytics.CollectUrl"); } }
		public static string EngageUrl { get { return GetString("client.unity.analytics.EngageUrl"); } }

		#endregion

		private static Dictionary<string, object> Parse(string json)
		{
			return JsonConvert.DeserializeObject<Dictionary<string, object>>(json);
		}

		private static string ServiceKey(ServiceId serviceId, ConfiguredItem item, string name)
		{
			return "service." + serviceId + "." + item + "." + name;
		}

		private static string GetString(string key)
		{
			return Convert.ToString(Datas[key], CultureInfo.InvariantCulture);
		}

		private static int GetInt(string key)
		{
			return Convert.ToInt32(Datas[key], CultureInfo.InvariantCulture);
		}

		private static float GetFloat(string key)
		{
			return Convert.ToSingle(Datas[key], CultureInfo.InvariantCulture);
		}

		private static bool GetBool(string key)
		{
			return Convert.ToBoolean(Datas[key], CultureInfo.InvariantCulture);
		}

		private static T GetEnum<T>(string key)
		{
			return (T)Enum.Parse(typeof(T), GetString(key));
		}

		private static List<string> GetList(string key)
		{
			List<string> list = new List<string>();
			foreach (object value in (IEnumerable)Datas[key])
			{
				list.Add(Convert.ToString(value, CultureInfo.InvariantCulture));
			}
			return list;
		}
	}
}
