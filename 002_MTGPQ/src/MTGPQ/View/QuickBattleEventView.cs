// Plain stand-in of a view: the quick battle's panel in the events (no prefab or art here); it keeps the event it shows.
using MTGPQ.Model;
using UnityEngine;
using UnityEngine.UI;

namespace MTGPQ.View
{
	public class QuickBattleEventView : MonoBehaviour
	{
		[SerializeField]
		private Button _playButton;

		public GameEvent GameEvent { get; private set; }

		public Button PlayButton { get { return _playButton; } }

		public void ShowQuickBattleEvent(GameEvent gameEvent)
		{
			GameEvent = gameEvent;
		}
	}
}
