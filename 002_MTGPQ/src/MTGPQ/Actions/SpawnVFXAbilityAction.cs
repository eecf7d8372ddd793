/*
 * Plays a pooled particle effect, named by the action's ContextString, at each card the action
 * targets. Cards come directly from the target group and from its creatures and supports, with no
 * de-duplication, so a card reached twice gets two effects. Each particle returns itself to the
 * "VFX" pool once it dies, and ExtraBoolValue decides whether the action waits for that before
 * moving on.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using PathologicalGames;
using MTGPQ.Abilities;
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.Controller;
using MTGPQ.Context;

using Lorrorio.Core;

namespace MTGPQ.Actions
{
    [ActionResolver(ActionType.SpawnVFX)]
    public class SpawnVFXAbilityAction : ActionBase
    {
        public override IEnumerator DoResolve(AbilityEventData pAbilityEventData, ActionData pActionData, TargetGroup pTargetGroup, ActionContext pActionContext)
        {
            string sPrefabName = pActionData.ContextString;
            
            SpawnPool pSpawnPool = GetSpawnPool();
            
            List<Card> lCards = new List<Card>();

            lCards.AddRange(pTargetGroup.Cards);

            foreach (Creature pCreature in pTargetGroup.Creatures)
            {
                lCards.Add(pCreature.Card);
            }

            foreach(Support pSupport in pTargetGroup.Supports)
            {
                lCards.Add(pSupport.Card);
            }

            foreach (Card pCard in lCards)
            {
                Vector3 pTarget = VFXFactory.GetCardPosition(pCard);

                // A null spawn result skips that card.
                Transform tParticle = pSpawnPool.Spawn(sPrefabName);
                if (tParticle != null)
                {
                    // Passing false places the particle under the animation parent without keeping
                    // its old world transform; the world position is then set explicitly.
                    tParticle.SetParent(GameContext.Instance.AnimationParent,false);
                    tParticle.position = pTarget;
                    tParticle.localScale = Vector3.one;

                    bool bWaitDespawn = pActionData.ExtraBoolValue;
                    

                    // The despawn coroutine always starts; ExtraBoolValue only decides whether
                    // this loop waits for it, so effects play one after another instead of all at
                    // once.
                    Coroutine pCoroutine = CoroutineHelper.Instance.StartCoroutine(DespawnParticle(tParticle));

                    if (bWaitDespawn)
                    {
                        yield return pCoroutine;
                    }
                }
            }

            yield break;
        }

        protected SpawnPool GetSpawnPool()
        {
            return PoolManager.Pools["VFX"];
        }

        protected IEnumerator DespawnParticle(Transform tParticle)
        {
            yield return new WaitForParticleDeath(tParticle);
            GetSpawnPool().Despawn(tParticle);
        }
    }
}
