using System.Collections;
using UnityEngine;
using Lorrorio.Unity.PresentationManager;
using MTGPQ.Controller;
using MTGPQ.Model;

namespace MTGPQ.Context
{
	/// <summary>
	/// The fight scene's context: sets the fight up from the encounter the player chose and starts it
	/// </summary>
	public class GameContext : PresentationStateContext
	{
		[SerializeField]
		private RectTransform _animationParent;

		[SerializeField]
		private GameObject _backdropPrefab;

		public static GameContext Instance { get; private set; }

		/// <summary>
		/// The seed of the fight's random scope; a recorded fight is played again from its seed
		/// </summary>
		public int Seed { get; set; }

		public RectTransform AnimationParent
		{
			get { return _animationParent; }
		}

		public GameObject BackdropPrefab
		{
			get { return _backdropPrefab; }
		}

		public GameController GameController { get; private set; }

		public override void Awake()
		{
			Seed = Random.Range(0, int.MaxValue);
			Instance = this;
			base.Awake();
		}

		public override void OnDestroy()
		{
			if (Instance == this)
			{
				Instance = null;
			}
			base.OnDestroy();
		}

		public IEnumerator SetupScene()
		{
			Encounter encounter = ApplicationContextProxy.Encounter;
			GameController = new GameObject("GameController").AddComponent<GameController>();
			GameController.transform.SetParent(transform);
			GameController.Setup(encounter, Seed);
			MTGPQ.View.BoardView boardView = GameController.BoardController.BoardView;
			if (boardView != null)
			{
				boardView.BoardEventDispatcher = GameController.Dispatcher;
			}
			yield return StartCoroutine(GameController.Initialize());
		}

		// The deck a static deck rule gives the player: its cards, with the rule's planeswalker; in no inventory
		public static Deck CreateStaticDeck(MTGPQ.Data.EncounterSpecialRuleData rule)
		{
			MTGPQ.Data.DeckInfo info = new MTGPQ.Data.DeckInfo
			{
				Cards = new System.Collections.Generic.List<string>(rule.CardIds),
				Wishlist = new System.Collections.Generic.List<string>(),
				PlaneswalkerId = rule.Planeswalker != null ? rule.Planeswalker.StaticId : null,
				Completed = true,
			};
			return new Deck(new MTGPQ.Data.Entity(System.Guid.NewGuid()), info);
		}
	}
}
