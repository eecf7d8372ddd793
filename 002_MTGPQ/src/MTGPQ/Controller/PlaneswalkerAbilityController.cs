using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Lorrorio.Core;
using MTGPQ.Abilities;
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.View;

namespace MTGPQ.Controller
{
	// The player's planeswalker abilities: each one is cast by paying its loyalty cost from the pool
	public class PlaneswalkerAbilityController : CoreMonoBehaviour
	{
		private PlayerController _playerController;
		private PlaneswalkerAbilityPool _pool;
		private Dictionary<int, Ability> _abilities = new Dictionary<int, Ability>();

		public PlayerController PlayerController
		{
			get
			{
				if (_playerController == null)
				{
					_playerController = GetComponent<PlayerController>();
				}
				return _playerController;
			}
		}

		// The view of the player's planeswalker abilities, when the fight's scene shows one
		public PlaneswalkerAbilityView PlaneswalkerAbilityView { get; set; }

		public bool Animated { get; set; }

		public PlaneswalkerAbilityPool PlaneswalkerAbilityPool
		{
			get
			{
				if (_pool == null)
				{
					int iMax = 0;
					List<List<PlaneswalkerAbilityData>> lAbilities = GetAbilities();
					for (int i = 0; i < lAbilities.Count; ++i)
					{
						iMax = Mathf.Max(iMax, lAbilities[i][0].Cost);
					}
					_pool = new PlaneswalkerAbilityPool(iMax);
				}
				return _pool;
			}
		}

		// Per ability slot, its ranks (the current one first)
		public List<List<PlaneswalkerAbilityData>> GetAbilities()
		{
			Planeswalker pPlaneswalker = PlayerController.Player.Planeswalker;
			List<List<PlaneswalkerAbilityData>> lAbilities = pPlaneswalker != null ? pPlaneswalker.GetCurrentAbilites() : null;
			return lAbilities ?? new List<List<PlaneswalkerAbilityData>>();
		}

		public PlaneswalkerAbilityData GetAbilityData(int iIndex)
		{
			List<List<PlaneswalkerAbilityData>> lAbilities = GetAbilities();
			return iIndex >= 0 && iIndex < lAbilities.Count && lAbilities[iIndex].Count > 0 ? lAbilities[iIndex][0] : null;
		}

		public bool AbilityIsUnlocked(int iIndex)
		{
			PlaneswalkerAbilityData pData = GetAbilityData(iIndex);
			return pData != null && PlaneswalkerAbilityPool.Accumulated >= pData.Cost;
		}

		public bool HasUnlockedAbilities()
		{
			int iCount = GetAbilities().Count;
			for (int i = 0; i < iCount; ++i)
			{
				if (AbilityIsUnlocked(i))
				{
					return true;
				}
			}
			return false;
		}

		public void UpdateView(bool bAnimate)
		{
		}

		// Pays the ability's loyalty, then runs its effect (the AbilityData '<ability id>.effect') as an activated ability of the player
		public IEnumerator DoCastAbility(int iIndex)
		{
			if (!AbilityIsUnlocked(iIndex))
			{
				Debug.LogWarning("[PlaneswalkerAbilityController] Ability " + iIndex + " is not unlocked.");
				yield break;
			}
			PlaneswalkerAbilityData pData = GetAbilityData(iIndex);
			Ability pAbility = GetAbility(iIndex, pData);
			if (pAbility == null)
			{
				Debug.LogError("[PlaneswalkerAbilityController] No effect for ability " + pData.Id);
				yield break;
			}
			PlayerController pController = PlayerController;
			PlaneswalkerAbilityPool.RemoveMana(pData.Cost);
			UpdateView(true);
			AbilityEventData pEventData = new AbilityEventData();
			pEventData.SourceController = pController;
			pEventData.TriggerController = pController;
			pEventData.SourcePlaneswalkerAbilityData = pData;
			AbilityRunner pRunner = new AbilityRunner(pEventData, TriggerType.Activated, TriggerTiming.After, SourceType.This);
			CoreTask pTask = CoreTask.Wrap(pRunner.DoExecute(pController.GameController.LoopPreventionSystem, pController.Selector, new List<Ability> { pAbility }));
			if (pTask.Prime())
			{
				yield return StartCoroutine(pTask);
			}
		}

		private Ability GetAbility(int iIndex, PlaneswalkerAbilityData pData)
		{
			Ability pAbility;
			if (!_abilities.TryGetValue(iIndex, out pAbility))
			{
				AbilityData pEffect = ComponentManager.Instance.GetComponent(pData.Id + ".effect") as AbilityData;
				if (pEffect == null)
				{
					return null;
				}
				pAbility = gameObject.AddComponent<Ability>();
				pAbility.Data = pEffect;
				_abilities.Add(iIndex, pAbility);
			}
			return pAbility;
		}
	}
}
