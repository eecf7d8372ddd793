// Plain stand-in of a gem's view on the board: no art is drawn here; it keeps the gem type it shows, its animations end at once.
using System.Collections;
using System.Collections.Generic;
using MTGPQ.Controller;
using MTGPQ.Model;
using UnityEngine;

namespace MTGPQ.View
{
	public class GemView : MonoBehaviour
	{
		private GemType _type = GemType.None;

		public GemType Type
		{
			get { return _type; }
		}

		public void SetGemType(GemType type)
		{
			_type = type;
		}

		public void SetHidden(bool hidden)
		{
		}

		public void ResetGemAbilities(ActivatedAbility activatedAbility, Support support, bool energized, bool isGraveyardGem, object cardHelpView)
		{
		}

		public void ShowExplosion(int x, int y, List<Point> gems, bool show)
		{
		}

		public void UpdateCountdown(int countdown)
		{
		}

		public void UpdateShield(int shield)
		{
		}

		public void UpdateReinforce(int reinforce)
		{
		}

		public void UpdateVanguard(Support vanguard)
		{
		}

		public IEnumerator DoAnimateHint()
		{
			yield break;
		}

		public IEnumerator DoAnimateMove(Vector3 localPosition, GemTweenType tweenType)
		{
			yield break;
		}

		public IEnumerator DoAnimateConvertGem()
		{
			yield break;
		}

		public IEnumerator DoAnimateConstellation()
		{
			yield break;
		}

		public IEnumerator DoAnimateSpawnActivatedAbility(ActivatedAbility activatedAbility, UGUICardView cardView, bool animate)
		{
			yield break;
		}

		public IEnumerator DoAnimateDespawnActivatedAbility(ActivatedAbility activatedAbility)
		{
			yield break;
		}

		public IEnumerator DoAnimateSpawnSupport(Support support, bool animate)
		{
			yield break;
		}

		public IEnumerator DoAnimateDespawnSupport(Support support)
		{
			yield break;
		}

		public IEnumerator DoAnimateSpawnEnergized(bool animate)
		{
			yield break;
		}

		public IEnumerator DoAnimateDespawnEnergized()
		{
			yield break;
		}

		public IEnumerator DoAnimateSpawnGraveyardGem(PlayerController playerController, bool animate)
		{
			yield break;
		}
	}
}
