using Lorrorio.Unity.PresentationManager;
using MTGPQ.Data;
using MTGPQ.Events;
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
	private StaticDatabaseLocator _staticDatabaseLocator;

	public static ApplicationContext Instance { get; private set; }

	public PresentationHostComponent PresentationHostComponent { get { return _mainPresentation; } }

	public PresentationHostComponent GenericPopupPresentation { get { return _genericPopupPresentation; } }

	public ServiceLocator ServiceLocator { get { return _serviceLocator; } }

	public MainMenuEventDispatcher MainMenuEventDispatcher { get { return _mainMenuEventDispatcher; } }

	public StaticDatabaseLocator StaticDatabaseLocator { get { return _staticDatabaseLocator; } }

	private void Awake()
	{
		Instance = this;
	}

	private void OnDestroy()
	{
		if (Instance == this)
		{
			Instance = null;
		}
	}
}
