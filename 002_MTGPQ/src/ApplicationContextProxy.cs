using Lorrorio.Unity.AssetBundleManager;
using Lorrorio.Unity.PresentationManager;
using Magic.Backend;
using Magic.Backend.Models;
using MTGPQ.Data;
using MTGPQ.Events;
using MTGPQ.Model;
using MTGPQ.Service;

/// <summary>
/// Static access to what the application context holds
/// </summary>
public static class ApplicationContextProxy
{
	public static ApplicationContext ApplicationContext { get { return ApplicationContext.Instance; } }

	public static bool Exists { get { return ApplicationContext != null; } }

	public static PresentationHostComponent PresentationHostComponent { get { return ApplicationContext.PresentationHostComponent; } }

	public static PresentationHostComponent GenericPopupPresentation { get { return ApplicationContext.GenericPopupPresentation; } }

	public static ServiceLocator ServiceLocator { get { return ApplicationContext.ServiceLocator; } }

	public static MainMenuEventDispatcher MainMenuEventDispatcher { get { return ApplicationContext.MainMenuEventDispatcher; } }

	public static ApplicationEventDispatcher ApplicationEventDispatcher { get { return ApplicationContext.ApplicationDispatcher; } }

	public static StaticDatabaseLocator StaticDatabaseLocator { get { return ApplicationContext.StaticDatabaseLocator; } }

	public static Backend Backend { get { return ApplicationContext.Backend; } }

	public static AssetBundleManager AssetBundleManager { get { return ApplicationContext.AssetBundleManager; } }

	public static PromotionsManager PromotionsManager { get { return ApplicationContext.PromotionsManager; } }

	public static Nicol Nicol { get { return ApplicationContext.Nicol; } }

	public static UIToast Toast { get { return ApplicationContext.Toast; } }

	public static UserProfile UserProfile { get { return ApplicationContext.UserProfile; } }

	public static UserProfile OtherProfile { get { return ApplicationContext.OtherProfile; } }

	public static VersionModel VersionModel { get { return ApplicationContext.VersionModel; } }

	public static BackendServiceRequestRepo BackendServiceRequestRepo { get { return ApplicationContext.BackendServiceRequestRepo; } }

	public static ProductTransactionRepo ProductTransactionRepo { get; } = new ProductTransactionRepo();

	public static ApplePurchases ApplePurchases { get; } = new ApplePurchases();

	/// <summary>
	/// The encounter the player is about to fight or fighting
	/// </summary>
	public static MTGPQ.Model.Encounter Encounter { get; set; }

	/// <summary>
	/// The players' settings of the fight an automated battle test set up
	/// </summary>
	public static MTGPQ.BattleTest.BattleParams BattlePlayerParams { get; set; }

	/// <summary>
	/// The objectives' progress of the fight being played
	/// </summary>
	public static MTGPQ.Mission.MissionRunner Missions { get; set; }

	// True once the player abandoned the fight being played
	public static bool AbandonedGame { get; set; }

	public static void ResetPlayerProfile()
	{
		ApplicationContext.ResetPlayerProfile();
	}

	public static void ResetOtherProfile()
	{
		ApplicationContext.ResetOtherProfile();
	}

	public static void ShowLoadingScreen(bool bShow)
	{
		LoadingSceneController pLoadingView = UnityEngine.Object.FindObjectOfType<LoadingSceneController>();
		if (pLoadingView != null)
		{
			if (bShow)
			{
				pLoadingView.DestroyOnSceneLoad = false;
			}
			else
			{
				UnityEngine.Object.Destroy(pLoadingView.gameObject);
			}
		}

		if (!bShow)
		{
			BootLoadingController pBootLoading = UnityEngine.Object.FindObjectOfType<BootLoadingController>();
			if (pBootLoading != null)
			{
				pBootLoading.StopLoading();
			}
		}
	}
}
