using MTGPQ.Model;
using UnityEngine;

namespace MTGPQ.Controller
{
	// Keeps the player's planeswalker and its level from before it gains the fight's experience, for the level-up screen.
	public class LevelUpController : MonoBehaviour
	{
		private Planeswalker _planeswalker;

		public int LevelBeforeGainingExp { get; private set; }

		private void Awake()
		{
			_planeswalker = ApplicationContextProxy.UserProfile.CurrentPlaneswalker;
			LevelBeforeGainingExp = _planeswalker != null ? _planeswalker.Level : 0;
		}

		public Planeswalker GetPlaneswalker()
		{
			return _planeswalker;
		}
	}
}
