/*
 * An abstract base for per-player input MonoBehaviours. In Awake it caches the game and board
 * controller singletons and the PlayerController on the same GameObject, so subclasses can use
 * them from Update, which each subclass must implement. Enable and Disable toggle the component,
 * which starts or stops Unity's Update calls.
 */
using UnityEngine;
using MTGPQ.Model;
using Lorrorio.Core;
using MTGPQ.Context;
using MTGPQ.Events;

namespace MTGPQ.Controller
{
	public abstract class InputControllerBase : CoreMonoBehaviour 
	{


		//--------------------------------------------------------------------------
		#region Instance variables
		//--------------------------------------------------------------------------
		private GameController _gameController;

		private PlayerController _playerController;

		private BoardController _boardController;
		#endregion


		//--------------------------------------------------------------------------
		#region Properties
		//--------------------------------------------------------------------------

		public IGameEventDispatcher Dispatcher { get; set; }

		/// <summary>
		/// Null until Awake has run.
		/// </summary>
		public GameController GameController
		{
			get { return _gameController; }
		}

		public PlayerController PlayerController
		{
			get { return _playerController; }
		}

		public BoardController BoardController
		{
			get { return _boardController; }
		}

		#endregion


		//--------------------------------------------------------------------------
		#region Public methods
		//--------------------------------------------------------------------------

		// Use this for initialization
		private void Awake()
		{
			_gameController = MTGPQ.Controller.GameController.Instance;
			// Unity's GetComponent returns null when this GameObject has no PlayerController.
			_playerController = GetComponent<PlayerController>();
			_boardController = MTGPQ.Controller.BoardController.Instance;
		}

		// Update is called once per frame
		protected abstract void Update();


		public virtual void Enable()
		{
			enabled = true;
		}

		/// <summary>
		/// A disabled component gets no Update calls, so subclass input polling pauses until
		/// Enable.
		/// </summary>
		public virtual void Disable()
		{
			enabled = false;
		}




		#endregion
	}
}
