using Lorrorio.Unity.AssetBundleManager;
using Lorrorio.Unity.PresentationManager;
using Magic.Backend;
using Magic.Backend.Models;
using MTGPQ.Data;
using MTGPQ.Events;
using MTGPQ.Model;
using MTGPQ.Service;
using UnityEngine;

/// <summary>
/// The boot scene's application object: it holds what the application shares and hands it out through ApplicationContextProxy
/// </summary>
public class ApplicationContext : MonoBehaviour
{
	[SerializeField]
	private PresentationHostComponent _mainPresentation;

	[SerializeField]
	private PresentationHostComponent _genericPopupPresentation;

	[SerializeField]
	private ServiceLocator _serviceLocator;

	[SerializeField]
	private MainMenuEventDispatcher _mainMenuEventDispatcher;

	[SerializeField]
	private ApplicationEventDispatcher _applicationEventDispatcher;

	[SerializeField]
	private StaticDatabaseLocator _staticDatabaseLocator;

	[SerializeField]
	private Backend _backend;

	[SerializeField]
	private AssetBundleManager _assetBundleManager;

	[SerializeField]
	private PromotionsManager _promotionsManager;

	[SerializeField]
	private Nicol _nicol;

	[SerializeField]
	private MTGPQ.UI.TierColor _tierColor = new MTGPQ.UI.TierColor();

	[SerializeField]
	private MTGPQ.UI.HealthColor _healthColor = new MTGPQ.UI.HealthColor();

	[SerializeField]
	private MTGPQ.UI.CanvasCullerSystem _canvasCullerSystem;

	[SerializeField]
	private UIToast _toast;

	private UserProfile _userProfile = new UserProfile();

	private UserProfile _otherProfile = new UserProfile();

	private VersionModel _versionModel = new VersionModel();

	private BackendServiceRequestRepo _backendServiceRequestRepo = new BackendServiceRequestRepo();

	public static ApplicationContext Instance { get; private set; }

	public PresentationHostComponent PresentationHostComponent { get { return _mainPresentation; } }

	public PresentationHostComponent GenericPopupPresentation { get { return _genericPopupPresentation; } }

	public ServiceLocator ServiceLocator { get { return _serviceLocator; } }

	public MainMenuEventDispatcher MainMenuEventDispatcher { get { return _mainMenuEventDispatcher; } }

	public ApplicationEventDispatcher ApplicationDispatcher { get { return _applicationEventDispatcher; } }

	public StaticDatabaseLocator StaticDatabaseLocator { get { return _staticDatabaseLocator; } }

	public Backend Backend { get { return _backend; } }

	public AssetBundleManager AssetBundleManager { get { return _assetBundleManager; } }

	public PromotionsManager PromotionsManager { get { return _promotionsManager; } }

	public Nicol Nicol { get { return _nicol; } }

	public MTGPQ.UI.TierColor TierColor { get { return _tierColor; } }

	public MTGPQ.UI.HealthColor HealthColor { get { return _healthColor; } }

	public MTGPQ.UI.CanvasCullerSystem CanvasCullerSystem { get { return _canvasCullerSystem; } }

	public UIToast Toast { get { return _toast; } }

	public UserProfile UserProfile { get { return _userProfile; } }

	public UserProfile OtherProfile { get { return _otherProfile; } }

	public VersionModel VersionModel { get { return _versionModel; } }

	public BackendServiceRequestRepo BackendServiceRequestRepo { get { return _backendServiceRequestRepo; } }

	/// <summary>
	/// Starts over with a new player profile, read again from the device on the next login
	/// </summary>
	public void ResetPlayerProfile()
	{
		_userProfile = new UserProfile();
	}

	/// <summary>
	/// Empties the profile of the other player looked at, before another is read
	/// </summary>
	public void ResetOtherProfile()
	{
		_otherProfile = new UserProfile();
	}

	private void Awake()
	{
		Instance = this;
		_backend.Initialize();
		MTGPQ.Service.FirebaseManager.Initialize();
	}

	private void OnDestroy()
	{
		if (Instance == this)
		{
			Instance = null;
		}
	}

	// The data the views wait for before they open
	private DataCache _dataCache = new DataCache();

	public DataCache DataCache { get { return _dataCache; } }
}
