using UnityEngine;
using Lorrorio.Unity.PresentationManager;

namespace MTGPQ.Context
{
	using Effects;
	using Controller;
	
	/// <summary>
	/// Presentation context for the upgrade vault scene; exposes its controllers and the last
	/// awoken instance through Instance.
	/// </summary>
	public class UpgradeVaultContext : PresentationStateContext
	{
		/// <summary>
		/// Self context.
		/// </summary>
		[SerializeField] [PresentationStateContextField(0)] private UpgradeVaultContext _self;
		
		/// <summary>
		/// The root of the scene.
		/// </summary>
		[SerializeField] [PresentationStateContextField(1)] private GameObject _root;
		
		/// <summary>
		/// The booster vault controller.
		/// </summary>
		[SerializeField] private BoosterController _boosterController;
		
		/// <summary>
		/// The promotions controller.
		/// </summary>
		[SerializeField] private PromotionsController _promotionsController;
		
		/// <summary>
		/// The planeswalker vault controller.
		/// </summary>
		[SerializeField] private PlaneswalkerVaultController _planeswalkerController;
		
		/// <summary>
		/// The subscription vault controller.
		/// </summary>
		[SerializeField] private SubscriptionPlansController m_pSubscriptionPlansController;
		
		/// <summary>
		/// The UI tab view component
		/// </summary>
		[SerializeField] private UGUITabView _tabView;
		
		/// <summary>
		/// Toggled by OnFocusChanged instead of deactivating the object.
		/// </summary>
		[SerializeField] private Canvas _canvas;
		
		/// <summary>
		/// The instance (singleton)
		/// </summary>
		private static UpgradeVaultContext _instance;
		
		/// <summary>
		/// The starting tab.
		/// </summary>
		public int StartingTab { get; set; }
		
		/// <summary>
		/// Gets the root.
		/// </summary>
		/// <value>The root.</value>
		public GameObject Root { get { return _root; }}
		
		/// <summary>
		/// Gets the booster controller.
		/// </summary>
		/// <value>The booster controller.</value>
		public BoosterController BoosterController { get { return _boosterController; } }
        
        /// <summary>
		/// Gets the promotion controller.
		/// </summary>
		/// <value>The promotion controller.</value>
		public PromotionsController PromotionsController { get { return _promotionsController; } }
		
		/// <summary>
		/// Gets the planeswalker controller.
		/// </summary>
		/// <value>The planeswalker controller.</value>
		public PlaneswalkerVaultController PlaneswalkerController { get { return _planeswalkerController; } }
		
		/// <summary>
		/// Gets the subscription controller.
		/// </summary>
		/// <value>The subscription controller.</value>
		public SubscriptionPlansController SubscriptionPlansController { get { return m_pSubscriptionPlansController; } }
		
		/// <summary>
		/// Gets the instance of this class.
		/// </summary>
		/// <value>The instance.</value>
		public static UpgradeVaultContext Instance { get { return _instance; } }
		
		/// <summary>
		/// Gets the tab view.
		/// </summary>
		/// <value>The tab view.</value>
		public UGUITabView TabView { get { return _tabView; } }
		
		/// <summary>
		/// Awake this instance.
		/// </summary>
		public override void Awake()
		{
			base.Awake();
			// A second instance logs an error but still takes over Instance.
			if (_instance != null)
			{
				Debug.LogError("Multiple instance of deck building context detected");
			}
			_instance = this;
		}
		
		/// <summary>
		/// Start this instance.
		/// </summary>
		private void Start()
		{
			// After the Nissa trials but before the menu tutorial is done, only the first tab is
			// usable; otherwise StartingTab is used, so it must be set before Start runs.
			if( !ApplicationContextProxy.UserProfile.Tutorials.CompletedMenuTutorialFTUE
				&& ApplicationContextProxy.UserProfile.Tutorials.CompletedNissaTrials )
			{
				_tabView.SetSelectedTab( 0 , true );

				int count = _tabView.GetTabCount();
				// Starts at 1 so tab 0 stays active.
				for( int i = 1 ; i < count ; ++i )
				{
					_tabView.SetTabInactive( i , true );
				}
			}
			else
			{
				_tabView.SetSelectedTab(StartingTab, true);
			}
		}

		/// <summary>
		/// Raises the destroy event.
		/// </summary>
		public override void OnDestroy()
		{
			base.OnDestroy();
			// Cleared so Instance does not point to a destroyed object.
			_instance = null;
		}

		/// <summary>
		/// Hides the booster effect help popup.
		/// </summary>
		public void HideEffectHelpPopup()
		{
			EffectController.ShowEffectHelpPopup(false, null, null);
		}

		public void OnFocusChanged(bool focused)
		{
			// Only the canvas is hidden; the scene objects keep running.
			_canvas.enabled = focused;
		}
	}
}
