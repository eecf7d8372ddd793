// Plain stand-in of the battle's visual effects factory: only the called members, coroutines yield break, positions Vector3.zero.
using System.Collections;
using Lorrorio.Core;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Model;
using UnityEngine;

public class VFXFactory : SingletonBehaviour<VFXFactory>
{
	public static Vector3 GetCardPosition(Card pCard)
	{
		return Vector3.zero;
	}

	public static Vector3 GetPlaneswalkerPosition(PlayerController pPlayerController)
	{
		return Vector3.zero;
	}

	public IEnumerator CreateDirectDamageTrail(Vector3 vFrom, Vector3 vTo, int iDirection = 0)
	{
		yield break;
	}

	public IEnumerator CreateDestroyTrail(Vector3 vFrom, Vector3 vTo, int iDirection = 0)
	{
		yield break;
	}

	public IEnumerator CreateModifyStatTrail(Vector3 vFrom, Vector3 vTo, bool bTargetInBattlefield, bool bIsDebuff)
	{
		yield break;
	}

	public void CreateColoredTrail(Card pSource, Card pTarget, ManaData pMana)
	{
	}

	public void CreateColoredTrail(Vector3 vFrom, Vector3 vTo, ManaData pMana)
	{
	}

	public void CreateColoredTrail(Card pSource, Vector3 vTo, ManaData pMana)
	{
	}

	public void CreateColoredTrail(Vector3 vFrom, Vector3 vTo, ManaColor eColor)
	{
	}

	public IEnumerator DoReturnToHand(Card pCard)
	{
		yield break;
	}

	public IEnumerator DoDiscardVFX(Card pCard)
	{
		yield break;
	}

	public IEnumerator DoReinforceVFX(Card pCard, bool bLose)
	{
		yield break;
	}

	public IEnumerator DoAfterlifeVFX(Card pCard)
	{
		yield break;
	}

	public void CreateSupportShineAction(Transform pTarget)
	{
	}

	public void CreateActivatedAbility(Card pCard)
	{
	}

	public void CreateOnCastHiddenTrapGemEffect()
	{
	}

	public Transform CreatePlaneswalkerAbilityFill()
	{
		return null;
	}

	public Transform CreatePlaneswalkerAbilityActivation()
	{
		return null;
	}

	public Transform CreateCreatureSelection()
	{
		return new GameObject("CreatureSelection").transform;
	}
}
