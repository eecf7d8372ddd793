// Plain stand-in of a booster's 3D preview (no prefab/art/scene): it keeps the gems, cover and place the starter pack gives it.
using UnityEngine;

namespace MTGPQ.View
{
	public class Booster3DPreview : MonoBehaviour
	{
		public int Gems { get; private set; }
		public Texture2D Cover { get; private set; }
		public int PositionIndex { get; private set; }

		public void SetGems(int iGems)
		{
			Gems = iGems;
		}

		public void LoadImage(Texture2D pCover)
		{
			Cover = pCover;
		}

		public void RandomizePosition(int iIndex)
		{
			PositionIndex = iIndex;
		}
	}
}
