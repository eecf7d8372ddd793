// Plain stand-in of the board's view factory: it builds the gem views (plain stand-ins too); particles and effects are not shown.
using Lorrorio.Core;
using MTGPQ.Model;
using UnityEngine;

namespace MTGPQ.View
{
	public class BoardViewFactory : SingletonBehaviour<BoardViewFactory>
	{
		// One gem view per cell of the board, indexed [x, y]
		public GemView[,] CreateGemView(int width, int height)
		{
			GemView[,] gemViews = new GemView[width, height];
			for (int y = 0; y < height; ++y)
			{
				for (int x = 0; x < width; ++x)
				{
					gemViews[x, y] = new GameObject("Gem_" + x + "_" + y).AddComponent<GemView>();
				}
			}
			return gemViews;
		}

		public Transform CreateManaTrail(GemType type, Vector3 position)
		{
			GameObject trail = new GameObject("ManaTrail", typeof(MoveWithRandomBezierCurve));
			trail.transform.position = position;
			return trail.transform;
		}

		public void CreateMatchParticleAtPosition(Vector3 position, GemType type)
		{
		}

		public void CreateRowParticleAtPosition(Vector3 position)
		{
		}

		public void CreateColumnParticleAtPosition(Vector3 position)
		{
		}

		public void CreateCounterActivatedAbilityEffect(Transform parent, GemType type)
		{
		}

		public void CreateCounterSupportEffect(Transform parent, GemType type)
		{
		}
	}
}
