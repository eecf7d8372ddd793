// Plain stand-in of the level-up screen's view (no prefab/art/scene): it holds the planeswalker and the level it shows.
using MTGPQ.Model;
using UnityEngine;

namespace MTGPQ.View
{
	public class UGUIPlaneswalkerLevelUpView : MonoBehaviour
	{
		public Planeswalker Planeswalker { get; private set; }
		public int Level { get; private set; }

		public void SetPlaneswalker(Planeswalker planeswalker)
		{
			Planeswalker = planeswalker;
		}

		public void SetLevel(int level)
		{
			Level = level;
		}
	}
}
