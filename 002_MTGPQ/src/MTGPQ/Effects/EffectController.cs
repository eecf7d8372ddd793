/*
 * Tracks the effect components on one GameObject and decides when each is created, kept, counted
 * down and destroyed. GetOrAddEffect either reuses a permanent effect keyed by source card or
 * source player plus source action, or adds a new component to one of three timed lists: until end
 * of turn, until beginning of turn, or only this ability. Effects with OnlyOnce duration go into
 * none of them. The DoDestroy coroutines count timed effects down per player and await each
 * effect's OnRemove coroutine before destroying its component. A static registry of live
 * controllers lets DestroyPermanentEffectsGlobal reach every instance, and static helpers show
 * evergreen help popups in game and menu scenes.
 */
using Lorrorio.Core;
using Lorrorio.Core.Extensions;
using MTGPQ.Abilities;
using MTGPQ.Conditions;
using MTGPQ.Context;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.View;
using PathologicalGames;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace MTGPQ.Effects
{
    /// <summary>
    /// Every effect is added to and destroyed from this component's own gameObject, so the managed
    /// effects sit beside this controller.
    /// </summary>
    public class EffectController : CoreMonoBehaviour
    {
        /// <summary>
        /// Shared by every controller. Any instance sets it when it registers or copies an
        /// OnlyThisAbility effect, and any instance clears it in DoDestroyOnlyThisAbilityEffects,
        /// so it reports whether such effects were added anywhere since the last clear.
        /// </summary>
        private static bool m_bAbilityEffectsAdded = false;
        /// <summary>
        /// Holds the view of the most recently spawned help popup. It is only assigned in
        /// ShowEffectHelpPopup and is null when the spawned prefab lacks that component.
        /// </summary>
        private static UGUIEvergreenHelpPopupGenericView _helpPopupView;

        #region Fields
        /// <summary>
        /// Permanent effects created without a source card, grouped by source player and then keyed
        /// by source action, so one player and action pair maps to at most one effect.
        /// </summary>
        private Dictionary<PlayerController, Dictionary<object, IEffect>> _permanentPlayerEffects = new Dictionary<PlayerController, Dictionary<object, IEffect>>();
        /// <summary>
        /// Permanent effects created with a source card, keyed first by that card and then by
        /// source action. GetPermanentCardEffects creates inner dictionaries lazily, so even
        /// read-only lookups add an empty entry for a new card.
        /// </summary>
        private Dictionary<Card, Dictionary<object, IEffect>> _permanentCardEffects = new Dictionary<Card, Dictionary<object, IEffect>>();
        /// <summary>
        /// Walked by index in DoDestroyEffects and RemoveEffect, which delete entries in place.
        /// </summary>
        private List<IEffect> _untilEndOfTurnEffects = new List<IEffect>();
        /// <summary>
        /// Same handling as the end-of-turn list, but filled by GetOrAddEffect for
        /// UntilBeginningOfTurn and for every duration it does not name explicitly.
        /// </summary>
        private List<IEffect> _untilBeginningOfTurnEffects = new List<IEffect>();
        /// <summary>
        /// Adding an effect to this list also raises the static m_bAbilityEffectsAdded flag.
        /// </summary>
        private List<IEffect> m_lOnlyThisAbilityEffects = new List<IEffect>();
        /// <summary>
        /// Searched by GetCustomSource, which compares each entry's card and type.
        /// </summary>
        private List<DummyCardSourceAction> m_lCustomSources = new List<DummyCardSourceAction>(); //Workaround to make sure we have different sources for each card. This only works for evergreen instances.

        /// <summary>
        /// Evergreen types the card holds as its own, recorded without duplicates by
        /// AddOriginalEvergreenEffect. A type counts as present only while it is absent from
        /// _removedOriginalEvergreenEffects.
        /// </summary>
        private List<EvergreenType> _originalEvergreenEffects = new List<EvergreenType>();
        /// <summary>
        /// Types whose original component RemoveOriginalEvergreenEffect destroyed.
        /// ClearOriginalEffect adds one component back per entry and then empties this list.
        /// </summary>
        private List<EvergreenType> _removedOriginalEvergreenEffects = new List<EvergreenType>();

        /// <summary>
        /// Membership is tested with the exact runtime type, so a subclass of a listed type is not
        /// protected.
        /// </summary>
        private HashSet<Type> m_effectsToNotDestroy = new HashSet<Type>(); // Some effect allow destroying card and all sub effect, but they need to keep some of their permanent effect
        private HashSet<string> m_enchantmentsAlreadyAdded = new HashSet<string>(); //List of enchantment effect that were already added in this controller

        /// <summary>
        /// Registry of live controllers. Awake adds to it, OnDestroy removes from it, and
        /// DestroyPermanentEffectsGlobal walks it.
        /// </summary>
        private static List<EffectController> m_lAllEffectControllers = new List<EffectController>();

        /// <summary>
        /// Gate for ShowEffectHelpPopup: while it is false, no popup is spawned.
        /// </summary>
        private static bool _canShowHelpPopup = true;

        /// <summary>
        /// Each menu offset is the game scene offset divided by eight (66 / 8 = 8.25, 20 / 8 = 2.5,
        /// -132 / 8 = -16.5). Each right offset shifts x by minus twice the matching base x offset
        /// (66 * -2 = -132).
        /// </summary>
        private static Vector3 _evergreenPopupGameSceneOffset = new Vector3(66.0f, 20.0f, 0.0f);
        private static Vector3 _evergreenPopupGameSceneRightOffset = new Vector3(-132.0f, 0.0f, 0.0f);
        private static Vector3 _evergreenPopupMenuOffset = new Vector3(8.25f, 2.5f, 0.0f);
        private static Vector3 _evergreenPopupMenuRightOffset = new Vector3(-16.5f, 0.0f, 0.0f);
        #endregion

        #region Nested Class
        /// <summary>
        /// A source action object built from a card and an evergreen component type.
        /// GetCustomSource hands these out so that permanent effects can be keyed per card and
        /// type.
        /// </summary>
        private class DummyCardSourceAction
        {
            public Card m_pCard;
            public Type m_pEvergreenType;

            public DummyCardSourceAction(Card m_pCard, Type m_pEvergreenType)
            {
                this.m_pCard = m_pCard;
                this.m_pEvergreenType = m_pEvergreenType;
            }

            /// <summary>
            /// Value equality: two instances match when they hold the same card reference and the
            /// same type. A freshly built instance therefore finds a dictionary entry made earlier
            /// with another instance for that pair. The exact type test keeps subclasses and
            /// unrelated objects unequal.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null)
                { return false; }

                if (object.ReferenceEquals(this, obj))
                {
                    return true;
                }

                if (obj.GetType() != typeof(DummyCardSourceAction))
                {
                    return false;
                }

                DummyCardSourceAction dummyCardSourceAction = (DummyCardSourceAction)obj;
                if (this.m_pCard == dummyCardSourceAction.m_pCard && this.m_pEvergreenType == dummyCardSourceAction.m_pEvergreenType)
                {
                    return true;
                }

                return false;
            }

            /// <summary>
            /// Consistent with Equals, since equal card and type give equal hashes. A null member
            /// contributes 0 to the XOR.
            /// </summary>
            public override int GetHashCode()
            {
                return (m_pCard != null ? m_pCard.GetHashCode() : 0) ^ (m_pEvergreenType != null ? m_pEvergreenType.GetHashCode() : 0);
            }
        }
        #endregion

        /// <summary>
        /// Registers this instance so that DestroyPermanentEffectsGlobal can reach it.
        /// </summary>
        protected void Awake()
        {
            m_lAllEffectControllers.Add(this);
        }

        /// <summary>
        /// Unregisters this instance so that the static list drops controllers once they are
        /// destroyed.
        /// </summary>
        protected void OnDestroy()
        {
            m_lAllEffectControllers.Remove(this);
        }

        /// <summary>
        /// Returns the card's inner dictionary, creating and storing an empty one on first use.
        /// sourceCard must not be null, because it is used as a dictionary key.
        /// </summary>
        private Dictionary<object, IEffect> GetPermanentCardEffects(Card sourceCard)
        {
            Dictionary<object, IEffect> permanentEffects;
            if (!_permanentCardEffects.TryGetValue(sourceCard, out permanentEffects))
            {
                permanentEffects = new Dictionary<object, IEffect>();
                _permanentCardEffects.Add(sourceCard, permanentEffects);
            }
            return permanentEffects;
        }

        /// <summary>
        /// Same lazy creation as GetPermanentCardEffects, keyed by player controller instead of by
        /// card.
        /// </summary>
        private Dictionary<object, IEffect> GetPermanentPlayerEffects(PlayerController sourceController)
        {
            Dictionary<object, IEffect> permanentEffects;
            
            if (!_permanentPlayerEffects.TryGetValue(sourceController, out permanentEffects))
            {
                permanentEffects = new Dictionary<object, IEffect>();
                _permanentPlayerEffects.Add(sourceController, permanentEffects);
            }
            return permanentEffects;
        }

        #region Properties

        /// <summary>
        /// Replacing the set changes which types DoDestroyPermanentEffects and
        /// DestroyPermanentEffects leave in place.
        /// </summary>
        public HashSet<Type> EffectsToNotDestroy { get { return m_effectsToNotDestroy; } set { m_effectsToNotDestroy = value; } }

        /// <summary>
        /// This class only stores and exposes the set; it reads no entry itself.
        /// </summary>
        public HashSet<string> EnchantmentsAlreadyAdded { get { return m_enchantmentsAlreadyAdded; } set { m_enchantmentsAlreadyAdded = value; } }

        #endregion

        #region API
        /// <summary>
        /// A null card means the effect was registered per player; otherwise it was registered per
        /// card. Both lookups may add an empty inner dictionary as a side effect.
        /// </summary>
        public bool HasPermanentEffect(PlayerController sourceController, Card sourceCard, object sourceAction)
        {
            if (sourceCard == null)
            {
                return GetPermanentPlayerEffect(sourceController, sourceAction) != null;
            }
            else
            {
                return GetPermanentCardEffect(sourceCard, sourceAction) != null;
            }
        }

        /// <summary>
        /// For Permanent duration, reuses any effect already stored for the same source pair and
        /// marks it as no longer newly created; otherwise adds a component of the given type and
        /// registers it. Timed durations always add a new component and append it to the matching
        /// list. The type must derive from EffectBase, because every branch casts to it.
        /// </summary>
        public IEffect GetOrAddEffect(Type type, PlayerController sourceController, Card sourceCard, object sourceAction, DurationType duration, int iNumTurnsDuration, bool staticTrigger)
        {
            IEffect pEffect;
            if (DurationType.Permanent == duration)
            {
                if (sourceCard == null)
                {
                    pEffect = GetPermanentPlayerEffect(sourceController, sourceAction);
                    if (pEffect == null)
                    {
                        // Only a newly added permanent effect animates its icon; a reused one
                        // keeps whatever flag it had.
                        pEffect = (IEffect)gameObject.AddComponent(type);
                        ((EffectBase)pEffect).ShownIconAnimation = true;
                        // The return value goes unused here, because the lookup just above has
                        // already shown the key is free.
                        bool effectRegistered = RegisterPermanentPlayerEffect(pEffect, sourceController, sourceAction);
                    }
                    else
                    {
                        ((EffectBase)pEffect).NewlyCreated = false;
                    }
                }
                else
                {
                    pEffect = GetPermanentCardEffect(sourceCard, sourceAction);
                    if (pEffect == null)
                    {
                        pEffect = (IEffect)gameObject.AddComponent(type);
                        ((EffectBase)pEffect).ShownIconAnimation = true;
                        bool effectRegistered = RegisterPermanentCardEffect(pEffect, sourceCard, sourceAction);
                    }
                    else
                    {
                        ((EffectBase)pEffect).NewlyCreated = false;
                    }
                }
                // Applied on both paths, so a reused permanent effect takes the static flag of the
                // latest caller. DestroyPermanentEffects reads this flag when
                // excludeNonStaticPermanent is set.
                pEffect.DurationType = DurationType.Permanent;
                ((EffectBase)pEffect).IsStaticPermanent = staticTrigger;
            }
            else if (duration == DurationType.UntilEndOfTurn)
            {
                // Unlike the permanent case, two calls with the same sources add two separate
                // components to this list.
                pEffect = (IEffect)gameObject.AddComponent(type);
                if (pEffect != null)
                {
                    ((EffectBase)pEffect).ShownIconAnimation = true;

                    RegisterUntilEndOfTurnEffect(pEffect);
                    pEffect.DurationType = DurationType.UntilEndOfTurn;
                    // DoDestroyEffects counts this down. With 2, the first pass decrements it to 1
                    // and the second pass destroys the effect; a value of 0 or 1 is destroyed on
                    // the first pass.
                    pEffect.NumTurnsDuration = iNumTurnsDuration;
                }
            }
            else if (duration == DurationType.OnlyOnce)
            {
                // OnlyOnce effects enter no list, so none of the DoDestroy or RemoveEffect paths
                // in this class track them. Their icon animation is turned off.
                pEffect = (IEffect)gameObject.AddComponent(type);
                ((EffectBase)pEffect).ShownIconAnimation = false;
                pEffect.DurationType = DurationType.OnlyOnce;
            }
            else if (duration == DurationType.OnlyThisAbility)
            {
                pEffect = (IEffect)gameObject.AddComponent(type);

                if (pEffect != null)
                {
                    ((EffectBase)pEffect).ShownIconAnimation = true;

                    RegisterOnlyThisAbilityEffect(pEffect);
                    pEffect.DurationType = DurationType.OnlyThisAbility;
                }
            }
            else
            {
                // Catch-all branch: whatever duration arrives here is recorded as
                // UntilBeginningOfTurn.
                pEffect = (IEffect)gameObject.AddComponent(type);
                if (pEffect != null)
                {
                    ((EffectBase)pEffect).ShownIconAnimation = true;

                    RegisterUntilBeginningOfTurnEffect(pEffect);
                    pEffect.DurationType = DurationType.UntilBeginningOfTurn;
                    pEffect.NumTurnsDuration = iNumTurnsDuration;
                }
            }

            if (pEffect != null)
            {
                // Source fields are written on every call, including reuse, after registration has
                // already used the passed card and action as keys.
                pEffect.SourceController = sourceController;
                pEffect.SourceCard = sourceCard;
                pEffect.SourceAction = sourceAction;
            }

            // A permanent card effect already holds the Permanent lifetime from
            // RegisterPermanentCardEffect. Any other effect still flagged NewlyCreated with
            // lifetime None becomes Temporary.
            if (pEffect.NewlyCreated && pEffect.GetLifeTimeType() == LifeTimeType.None)
            {
                pEffect.SetLifeTimeType(LifeTimeType.Temporary);
            }

            return pEffect;
        }

        /// <summary>
        /// Typed wrapper; the as cast yields null when the resulting component is not a T.
        /// </summary>
        public T GetOrAddEffect<T>(PlayerController sourceController, Card sourceCard, object sourceAction, DurationType duration, int iNumTurnsDuration = 0, bool staticTrigger = false) where T : Component, IEffect
        {
            return GetOrAddEffect(typeof(T), sourceController, sourceCard, sourceAction, duration, iNumTurnsDuration, staticTrigger) as T;
        }

        /// <summary>
        /// Returns null when no effect is stored for this action under the card, and creates the
        /// card's inner dictionary if it is missing.
        /// </summary>
        public IEffect GetPermanentCardEffect(Card sourceCard, object sourceAction)
        {
            Dictionary<object, IEffect> permamentEffects = GetPermanentCardEffects(sourceCard);
            IEffect permamentEffect = null;
            permamentEffects.TryGetValue(sourceAction, out permamentEffect);
            return permamentEffect;
        }

        /// <summary>
        /// Adds the effect only when the action key is free, and then sets its lifetime to
        /// Permanent. A duplicate key returns false and leaves both the effect and the dictionary
        /// unchanged.
        /// </summary>
        public bool RegisterPermanentCardEffect(IEffect effect, Card sourceCard, object sourceAction)
        {
            Dictionary<object, IEffect> permanentEffects = GetPermanentCardEffects(sourceCard);
            if (!permanentEffects.ContainsKey(sourceAction))
            {
                permanentEffects.Add(sourceAction, effect);
                effect.SetLifeTimeType(LifeTimeType.Permanent);

                return true;
            }
            return false;
        }

        /// <summary>
        /// Player counterpart of GetPermanentCardEffect; returns null when nothing is stored.
        /// </summary>
        public IEffect GetPermanentPlayerEffect(PlayerController sourceController, object sourceAction)
        {
            Dictionary<object, IEffect> permamentEffects = GetPermanentPlayerEffects(sourceController);
            IEffect permamentEffect = null;
            permamentEffects.TryGetValue(sourceAction, out permamentEffect);
            return permamentEffect;
        }

        /// <summary>
        /// The duplicate check calls Equals on each stored key, so a key that matches by value,
        /// such as a DummyCardSourceAction with the same card and type, counts as taken. Unlike the
        /// card version, this method leaves the effect's lifetime type as it was.
        /// </summary>
        public bool RegisterPermanentPlayerEffect(IEffect effect, PlayerController sourceController, object sourceAction)
        {
            Dictionary<object, IEffect> permanentEffects = GetPermanentPlayerEffects(sourceController);

            bool keyFound = false;

            foreach (KeyValuePair<object, IEffect> kvp in permanentEffects)            
            {
                if (kvp.Key.Equals(sourceAction))
                {
                    keyFound = true;
                    break;
                }
            }

            if (!keyFound)
            {
                permanentEffects.Add(sourceAction, effect);                
                return true;
            }            
            return false;
        }

        public void RegisterUntilEndOfTurnEffect(IEffect effect)
        {
            _untilEndOfTurnEffects.Add(effect);
        }

        public void RegisterUntilBeginningOfTurnEffect(IEffect effect)
        {
            _untilBeginningOfTurnEffects.Add(effect);
        }

        /// <summary>
        /// Raises the flag shared by all controllers before storing the effect.
        /// </summary>
        public void RegisterOnlyThisAbilityEffect(IEffect effect)
        {
            m_bAbilityEffectsAdded = true;
            m_lOnlyThisAbilityEffects.Add(effect);
        }

        /// <summary>
        /// Shared by the three timed lists, and touches only effects whose SourceController equals
        /// the given player. An effect is destroyed when forced or when NumTurnsDuration is 1 or
        /// less; otherwise its count drops by one. An effect at 3 survives two calls (3 to 2, then
        /// 2 to 1) and is destroyed on the third. OnRemove finishes before the component is
        /// destroyed.
        /// </summary>
        private IEnumerator DoDestroyEffects(List<IEffect> lEffectList, PlayerController sourceController, bool bForceDestroy)
        {
            for (int i = 0; i < lEffectList.Count; i++)
            {
                IEffect pEffect = lEffectList[i];
                if (pEffect.SourceController == sourceController)
                {
                    if (bForceDestroy || pEffect.NumTurnsDuration <= 1)
                    {
                        // Exact type check. Before its own removal, a Reinforced effect leaving a
                        // timed list fires OnLoseReinforce triggered abilities, taking the trigger
                        // card from the effect's GetCard when that returns a card.
                        if(pEffect.GetType() == typeof(Reinforced))
                        {
                            if (pEffect.DurationType == MTGPQ.Data.DurationType.UntilEndOfTurn || pEffect.DurationType == MTGPQ.Data.DurationType.UntilBeginningOfTurn)
                            {
                                AbilityEventData pTriggerAbility = new AbilityEventData();
                                EffectBase pEffectBase = (EffectBase)pEffect;
                                if (pEffectBase != null)
                                {
                                    Card effectBaseCard = pEffectBase.GetCard();
                                    if(effectBaseCard != null)
                                    {
                                        pTriggerAbility.TriggerCard = effectBaseCard;
                                        pTriggerAbility.TriggerController = effectBaseCard.Controller;
                                    }                                    
                                }
                                else
                                {
                                    pTriggerAbility.TriggerCard = pEffect.SourceCard;
                                    pTriggerAbility.TriggerController = pEffect.SourceController;
                                }
                                pTriggerAbility.ContextCard = pEffect.SourceCard;
                                pTriggerAbility.ContextController = pEffect.SourceController;
                                // Runs through the CoroutineHelper singleton rather than this
                                // component, and is awaited only when Prime returns true.
                                CoreTask trackerTask = CoreTask.Wrap(GameController.Instance.DoTriggeredAbilities(pTriggerAbility, TriggerType.OnLoseReinforce, true));
                                if (trackerTask.Prime())
                                {
                                    yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(trackerTask);
                                }
                            }                                
                        }
                        CoreTask removeTask = CoreTask.Wrap(pEffect.OnRemove());
                        if (removeTask.Prime())
                        {
                            yield return StartCoroutine(removeTask);
                        }
                        // Unity defers Destroy to the end of the frame, so the list entry still
                        // has to be removed explicitly below.
                        Destroy((MonoBehaviour)pEffect);

                        // The list can change while this coroutine waits on the ones above. If the
                        // current index is now past the end, iteration stops instead of indexing
                        // out of range.
                        if(i >= lEffectList.Count)
                        {
                            yield break;
                        }


                        // The post-decrement keeps i on the element that slides into this slot.
                        lEffectList.RemoveAt(i--);
                    }
                    else
                    {
                        pEffect.NumTurnsDuration--;
                    }
                }
            }
        }


        /// <summary>
        /// Not an iterator itself: it returns the shared iterator, which does nothing until the
        /// caller runs it as a coroutine.
        /// </summary>
        public IEnumerator DoDestroyUntilEndOfTurnEffects(PlayerController sourceController, bool bForceDestroy)
        {
            return DoDestroyEffects(_untilEndOfTurnEffects, sourceController, bForceDestroy); 
        }

        public IEnumerator DoDestroyUntilBeginningOfTurnEffects(PlayerController sourceController, bool bForceDestroy)
        {
            return DoDestroyEffects(_untilBeginningOfTurnEffects, sourceController, bForceDestroy);
        }

        /// <summary>
        /// The static flag is cleared at call time, before any effect is removed, because
        /// DoDestroyEffects only runs once its iterator is advanced.
        /// </summary>
        public IEnumerator DoDestroyOnlyThisAbilityEffects(PlayerController sourceController, bool bForceDestroy)
        {
            m_bAbilityEffectsAdded = false;
            return DoDestroyEffects(m_lOnlyThisAbilityEffects, sourceController, bForceDestroy);
        }

        /// <summary>
        /// Static, so it answers for all controllers together.
        /// </summary>
        public static bool HasAbilityEffectsAdded()
        {
            return m_bAbilityEffectsAdded;
        }

        /// <summary>
        /// Re-checks permanent card effects whose source is an ActionData against that action's
        /// target filter and conditions. When the action sets DestroyEffectConditionFail, effects
        /// that now fail are removed. The card and stats tested belong to this controller's own
        /// GameObject, not to the dictionary key. Matches are collected first and removed
        /// afterwards, because RemoveEffect edits the dictionaries being enumerated.
        /// </summary>
        public IEnumerator DoDestroyPermanentTargetConditionFail(PlayerController pSourceController)
        {

            List<IEffect> toRemove = new List<IEffect>();
            foreach (KeyValuePair<Card, Dictionary<object, IEffect>> value in _permanentCardEffects)
            {
                foreach (KeyValuePair<object, IEffect> pair in value.Value)
                {
                    if (pair.Value.SourceAction != null
                        && pair.Value.SourceAction is ActionData)
                    {
                        ActionData action = (ActionData)pair.Value.SourceAction;
                        // ConditionRunner later receives this same card as SourceCard, with the
                        // given player as SourceController.
                        Card card = GetComponent<Card>();
                        Stats pStats = GetComponent<Stats>();


                        bool bPowerToughenssConditionOK = true;
                        if (pStats != null)
                        {
                            // For a card with base power 2 boosted to current power 4, the Power
                            // check receives 2 when UseBaseStatsComparison is set and 4 otherwise.
                            int iPower = (action.TargetFilter.UseBaseStatsComparison) ? pStats.BasePower : pStats.CurrentPower;
                            int iToughness = (action.TargetFilter.UseBaseStatsComparison) ? pStats.BaseToughness : pStats.CurrentToughness;

                            // Toughness is only checked when power passes or has no check. Without
                            // a Stats component, the power and toughness result stays true.
                            if (action.TargetFilter.Power != null && !action.TargetFilter.Power.Check(iPower, null))
                            {
                                bPowerToughenssConditionOK = false;     
                            }
                            else if (action.TargetFilter.Toughness != null && !action.TargetFilter.Toughness.Check(iToughness, null))
                            {
                                bPowerToughenssConditionOK = false;
                            }
                        }
                            
                        if(action != null 
                            && action.DestroyEffectConditionFail
                            && card != null)
                        {
                            // Checks run in this order: power and toughness, card type, subtype,
                            // evergreen with historic filter, tag, then ConditionRunner. The first
                            // failure queues the effect.
                            if (!bPowerToughenssConditionOK)
                            {
                                toRemove.Add(pair.Value);
                                continue; // No use checking the other condition, since the card is already getting destroyed
                            }
                            else if (!card.SatisfiesFilter(action.TargetFilter.CardTypeFilter))
                            {
                                toRemove.Add(pair.Value);
                                continue; // No use checking the other condition, since the card is already getting destroyed
                            }
                            else if (!card.SatisfiesFilter(action.TargetFilter.CardSubTypeFilter))
                            {
                                toRemove.Add(pair.Value);
                                continue; // No use checking the other condition, since the card is already getting destroyed
                            }
                            else if (!card.SatisfiesFilter(action.TargetFilter.EvergreenTypeFilter, action.TargetFilter.HistoricFilterType))
                            {
                                toRemove.Add(pair.Value);
                                continue; // No use checking the other condition, since the card is already getting destroyed
                            }
                            else if (!card.SatisfiesFilter(action.TargetFilter.CardTagFilter))
                            {
                                toRemove.Add(pair.Value);
                                continue; // No use checking the other condition, since the card is already getting destroyed
                            }
                            else if (!ConditionRunner.Check(new AbilityEventData() {SourceController = pSourceController, SourceCard = card }, action.Conditions, action.HasOptionalConditions, true))
                            {
                                toRemove.Add(pair.Value);
                                continue; // No use checking the other condition, since the card is already getting destroyed
                            }
                        }
                    }
                }
            }

            // Each removal goes through RemoveEffect, which picks its branch from the ActionData's
            // own DurationType. Removals are awaited one at a time.
            for (int i = 0; i < toRemove.Count; i++)
            {
                CoreTask removeTask = CoreTask.Wrap(RemoveEffect(toRemove[i]));
                if (removeTask.Prime())
                {
                    yield return StartCoroutine(removeTask);
                }
            }
            toRemove.Clear();
        }

        /// <summary>
        /// Tears down every permanent effect. Card dictionaries are copied into an array and walked
        /// in reverse, each through a reversed copy, so destroying entries cannot disturb
        /// enumeration. Card effects whose type is in EffectsToNotDestroy are skipped, and player
        /// effects get no such exemption. DestroyImmediate removes each component at once, after
        /// its OnRemove has finished.
        /// </summary>
        public IEnumerator DoDestroyPermanentEffects()
        {
            Dictionary<object, IEffect>[] vValues = new Dictionary<object, IEffect>[_permanentCardEffects.Count];

            int uiIndex = 0;
            foreach(KeyValuePair<Card, Dictionary<object, IEffect>> pValue in _permanentCardEffects)
            {
                vValues[uiIndex++] = pValue.Value;
            }

            foreach(Dictionary<object, IEffect> pValue in vValues.Reverse())
            {
                if(pValue != null)
                {
                    foreach(KeyValuePair<object, IEffect> pKVP in pValue.Reverse())
                    {
                        IEffect pAffectToDestroy = pKVP.Value;
                        Type effectBaseType = pAffectToDestroy.GetType();
                        if (EffectsToNotDestroy.Contains(effectBaseType))
                            continue;
                        CoreTask removeTask = CoreTask.Wrap(pAffectToDestroy.OnRemove());
                        if (removeTask.Prime())
                        {
                            yield return StartCoroutine(removeTask);
                        }
                        DestroyImmediate((Component)pAffectToDestroy);
                    }
                }
            }

            // Clearing drops skipped card effects from tracking too, while their components remain
            // on the GameObject.
            _permanentCardEffects.Clear();

            foreach (KeyValuePair<PlayerController, Dictionary<object, IEffect>> playerEffects in _permanentPlayerEffects)
            {

                foreach (KeyValuePair<object, IEffect> value in playerEffects.Value)
                {
                    IEffect pAffectToDestroy = value.Value;

                    CoreTask removeTask = CoreTask.Wrap(pAffectToDestroy.OnRemove());
                    if (removeTask.Prime())
                    {
                        yield return StartCoroutine(removeTask);
                    }
                    DestroyImmediate((Component)pAffectToDestroy);
                }
            }

            _permanentPlayerEffects.Clear();
        }

        /// <summary>
        /// Removes those permanent effects on a card that have no ActionData source, or whose
        /// action sets DestroyEffectWithCard. Protected types are kept, and with
        /// excludeNonStaticPermanent true so are effects not flagged IsStaticPermanent. Removals
        /// are gathered into a CoreTaskGroup and awaited together. Keys leave the dictionary only
        /// after that, because the foreach cannot tolerate edits.
        /// </summary>
        public IEnumerator DestroyPermanentEffects(Card card, bool excludeNonStaticPermanent = false)
        {
            Dictionary<object, IEffect> cardEffects = GetPermanentCardEffects(card);
            List<object> toRemove = new List<object>();

            CoreTaskGroup taskGroup = new CoreTaskGroup();

            foreach (KeyValuePair<object, IEffect> pair in cardEffects)
            {
                Type effectBaseType = ((EffectBase)pair.Value).GetType();
                if (EffectsToNotDestroy.Contains(effectBaseType))
                    continue;

                ActionData action = (pair.Value.SourceAction as ActionData);
                if(excludeNonStaticPermanent && pair.Value is EffectBase && !((EffectBase)pair.Value).IsStaticPermanent)
                {
                    continue;
                }
                if (action == null || action.DestroyEffectWithCard)
                {
                    taskGroup.AddTask(DirectRemoveEffect(pair.Value));
                    toRemove.Add(pair.Key);
                }
            }
            if (taskGroup.ShouldWait())
            {
                yield return StartCoroutine(taskGroup.Wait());
            }

            for (int i = 0; i < toRemove.Count; i++)
            {
                cardEffects.Remove(toRemove[i]);
            }
            toRemove.Clear();
        }

        /// <summary>
        /// Removes the one effect stored for this action under the card, if any. The key is dropped
        /// right after the deferred Destroy, so later lookups miss it at once.
        /// </summary>
        public IEnumerator DestroyPermanentEffect(Card card, ActionData action)
        {
            Dictionary<object, IEffect> cardEffects = GetPermanentCardEffects(card);
            IEffect effect;
            if (cardEffects.TryGetValue(action, out effect))
            {
                CoreTask removeTask = CoreTask.Wrap(effect.OnRemove());
                if (removeTask.Prime())
                {
                    yield return StartCoroutine(removeTask);
                }
                Destroy((Component)effect);
                cardEffects.Remove(action);
            }
        }

        /// <summary>
        /// Runs OnRemove, then destroys the component immediately. The source player's planeswalker
        /// view is captured first and refreshed after the destroy, so UpdateGlobalStats sees the
        /// state without this effect. SourceController must be set, because it is dereferenced
        /// unconditionally.
        /// </summary>
        private IEnumerator DirectRemoveEffect(IEffect effect)
        {
            CoreTask removeTask = CoreTask.Wrap(effect.OnRemove());
            if (removeTask.Prime())
            {
                yield return StartCoroutine(removeTask);
            }
            UGUIPlaneswalkerView sourcePlaneswalkerView = null;
            if (effect.SourceController.PlaneswalkerView != null)
            {
                sourcePlaneswalkerView = effect.SourceController.PlaneswalkerView;
            }
            DestroyImmediate((Component)effect);
            if (sourcePlaneswalkerView != null)
            {
                sourcePlaneswalkerView.UpdateGlobalStats();
            }
        }

        /// <summary>
        /// Removes or counts down one effect. The branch comes from eAlternateDurationType or, when
        /// that is absent, from the DurationType of the effect's ActionData source; with neither,
        /// nothing happens, bForceRemove included. In the timed lists, an effect at 1 or less is
        /// destroyed and one at 2 only drops to 1. suppressOnRemove skips the OnRemove coroutine
        /// but not the destroy.
        /// </summary>
        public IEnumerator RemoveEffect(IEffect pEffectToRemove, bool suppressOnRemove = false, bool bForceRemove = false, DurationType? eAlternateDurationType = null)
        {
            if (eAlternateDurationType == null)
            {
                ActionData pActionDataEffect = pEffectToRemove.SourceAction as ActionData;
                if (pActionDataEffect != null)
                {
                    eAlternateDurationType = pActionDataEffect.DurationType;
                }
            }

            if (eAlternateDurationType != null)
            {
                DurationType eDurationType = eAlternateDurationType.Value;
                if (eDurationType == DurationType.UntilEndOfTurn)
                {
                    for (int i = 0; i < _untilEndOfTurnEffects.Count; i++)
                    {
                        IEffect pUntilEndOfTurnEffect = _untilEndOfTurnEffects[i];
                        if (pUntilEndOfTurnEffect == pEffectToRemove &&
                            pUntilEndOfTurnEffect.NumTurnsDuration <= 1)
                        {
                            if (!suppressOnRemove)
                            {
                                CoreTask removeTask = CoreTask.Wrap(pUntilEndOfTurnEffect.OnRemove());
                                if (removeTask.Prime())
                                {
                                    yield return StartCoroutine(removeTask);
                                }
                            }
                            Destroy((MonoBehaviour)pUntilEndOfTurnEffect);
                            _untilEndOfTurnEffects.RemoveAt(i--);
                        }
                        else if (pUntilEndOfTurnEffect == pEffectToRemove)
                        {
                            pUntilEndOfTurnEffect.NumTurnsDuration--;
                        }
                    }
                }
                else if (eDurationType == DurationType.UntilBeginningOfTurn)
                {
                    for (int i = 0; i < _untilBeginningOfTurnEffects.Count; i++)
                    {
                        IEffect pUntilBeginningOfTurn = _untilBeginningOfTurnEffects[i];
                        if (pUntilBeginningOfTurn == pEffectToRemove &&
                            pUntilBeginningOfTurn.NumTurnsDuration <= 1)
                        {
                            if (!suppressOnRemove)
                            {
                                CoreTask removeTask = CoreTask.Wrap(pUntilBeginningOfTurn.OnRemove());
                                if (removeTask.Prime())
                                {
                                    yield return StartCoroutine(removeTask);
                                }
                            }
                            Destroy((MonoBehaviour)pUntilBeginningOfTurn);
                            _untilBeginningOfTurnEffects.RemoveAt(i--);
                        }
                        else if (pUntilBeginningOfTurn == pEffectToRemove)
                        {
                            pUntilBeginningOfTurn.NumTurnsDuration--;
                        }
                    }
                }
                else if (eDurationType == DurationType.OnlyThisAbility)
                {
                    for (int i = 0; i < m_lOnlyThisAbilityEffects.Count; i++)
                    {
                        IEffect pOnlyThisAbility = m_lOnlyThisAbilityEffects[i];
                        if (pOnlyThisAbility == pEffectToRemove &&
                            pOnlyThisAbility.NumTurnsDuration <= 1)
                        {
                            if (!suppressOnRemove)
                            {
                                CoreTask removeTask = CoreTask.Wrap(pOnlyThisAbility.OnRemove());
                                if (removeTask.Prime())
                                {
                                    yield return StartCoroutine(removeTask);
                                }
                            }
                            Destroy((MonoBehaviour)pOnlyThisAbility);
                            m_lOnlyThisAbilityEffects.RemoveAt(i--);
                        }
                        else if (pOnlyThisAbility == pEffectToRemove)
                        {
                            pOnlyThisAbility.NumTurnsDuration--;
                        }
                    }
                }
                else if (eDurationType == DurationType.Permanent)
                {
                    // Reverse buffers copies, so removing from the live dictionary inside the loop
                    // is allowed. The break stops after the match in each card dictionary.
                    foreach (KeyValuePair<Card, Dictionary<object, IEffect>> cardEffects in _permanentCardEffects.Reverse())
                    {
                        foreach (KeyValuePair<object, IEffect> pair in cardEffects.Value.Reverse())
                        {
                            if (pEffectToRemove == pair.Value)
                            {
                                if (!suppressOnRemove)
                                {
                                    CoreTask removeTask = CoreTask.Wrap(pair.Value.OnRemove());
                                    if (removeTask.Prime())
                                    {
                                        yield return StartCoroutine(removeTask);
                                    }
                                }
                                Destroy((Component)pair.Value);
                                cardEffects.Value.Remove(pair.Key);
                                break;
                            }
                        }
                    }

                    // Player dictionaries are enumerated directly. The break right after Remove
                    // leaves the inner loop before its enumerator is advanced again.
                    foreach (KeyValuePair<PlayerController, Dictionary<object, IEffect>> playerEffects in _permanentPlayerEffects)
                    {
                        foreach (KeyValuePair<object, IEffect> pair in playerEffects.Value)
                        {
                            if (pEffectToRemove == pair.Value)
                            {
                                if (!suppressOnRemove)
                                {
                                    CoreTask removeTask = CoreTask.Wrap(pair.Value.OnRemove());
                                    if (removeTask.Prime())
                                    {
                                        yield return StartCoroutine(removeTask);
                                    }
                                }
                                Destroy((Component)pair.Value);
                                playerEffects.Value.Remove(pair.Key);
                                break;
                            }
                        }
                    }
                }

                // Applies after whichever branch ran, so even an effect that was only decremented
                // is destroyed immediately.
                if (bForceRemove)
                {
                    MonoBehaviour effectASMono = pEffectToRemove as MonoBehaviour;
                    if (effectASMono != null)
                    {
                        DestroyImmediate(effectASMono);
                    }
                }
            }
        }

        /// <summary>
        /// Strips every effect of one evergreen type from the three timed lists. From the permanent
        /// dictionaries it removes at most one per card and one per player, running OnRemove for
        /// each. Unless pDontRemoveOriginalEvergreen is true, a not-yet-removed original evergreen
        /// of that type also loses its component.
        /// </summary>
        public IEnumerator RemoveEffectFromEvergreenType(EvergreenType type, bool pDontRemoveOriginalEvergreen = false)
        {
            //Remove UntilEndOfTurn effects
            for (int i = 0; i < _untilEndOfTurnEffects.Count; i++)
            {
                IEvergreenBase pEvergreenBase = _untilEndOfTurnEffects[i] as IEvergreenBase;
                if (pEvergreenBase != null &&
                    pEvergreenBase.EvergreenType == type)
                {
                    // The entry leaves the list before OnRemove is awaited, so the list no longer
                    // holds it while that coroutine runs.
                    IEffect pRemoved = _untilEndOfTurnEffects[i];
                    _untilEndOfTurnEffects.RemoveAt(i--);
                    CoreTask removeTask = CoreTask.Wrap(pRemoved.OnRemove());
                    if (removeTask.Prime())
                    {
                        yield return StartCoroutine(removeTask);
                    }
                    Destroy((MonoBehaviour)pRemoved);
                }
            }

            //Remove UntilBeginningOfTurn effects
            for (int i = 0; i < _untilBeginningOfTurnEffects.Count; i++)
            {
                IEvergreenBase pEvergreenBase = _untilBeginningOfTurnEffects[i] as IEvergreenBase;
                if (pEvergreenBase != null &&
                    pEvergreenBase.EvergreenType == type)
                {
                    IEffect pRemoved = _untilBeginningOfTurnEffects[i];
                    _untilBeginningOfTurnEffects.RemoveAt(i--);
                    CoreTask removeTask = CoreTask.Wrap(pRemoved.OnRemove());
                    if (removeTask.Prime())
                    {
                        yield return StartCoroutine(removeTask);
                    }
                    Destroy((MonoBehaviour)pRemoved);
                }
            }

            //Remove OnlyThisAbility effects
            for (int i = 0; i < m_lOnlyThisAbilityEffects.Count; i++)
            {
                IEvergreenBase pEvergreenBase = m_lOnlyThisAbilityEffects[i] as IEvergreenBase;
                if (pEvergreenBase != null &&
                    pEvergreenBase.EvergreenType == type)
                {
                    IEffect pRemoved = m_lOnlyThisAbilityEffects[i];
                    m_lOnlyThisAbilityEffects.RemoveAt(i--);
                    CoreTask removeTask = CoreTask.Wrap(pRemoved.OnRemove());
                    if (removeTask.Prime())
                    {
                        yield return StartCoroutine(removeTask);
                    }
                    Destroy((MonoBehaviour)pRemoved);
                }
            }

            // Remove permanent card effects
            foreach (KeyValuePair<Card, Dictionary<object, IEffect>> cardEffects in _permanentCardEffects)
            {
                // Breaking after Remove keeps the enumeration valid and limits removal to the
                // first match in each card's dictionary.
                foreach (KeyValuePair<object, IEffect> pair in cardEffects.Value)
                {
                    IEvergreenBase pEvergreenBase = pair.Value as IEvergreenBase;
                    if (pEvergreenBase != null &&
                       pEvergreenBase.EvergreenType == type)
                    {
                        CoreTask removeTask = CoreTask.Wrap(pair.Value.OnRemove());
                        if (removeTask.Prime())
                        {
                            yield return StartCoroutine(removeTask);
                        }
                        Destroy((Component)pair.Value);
                        cardEffects.Value.Remove(pair.Key);
                        break;
                    }
                }
            }

            // Remove permanent player effects
            foreach (KeyValuePair<PlayerController, Dictionary<object, IEffect>> playerEffects in _permanentPlayerEffects)
            {
                foreach (KeyValuePair<object, IEffect> pair in playerEffects.Value)
                {
                    IEvergreenBase pEvergreenBase = pair.Value as IEvergreenBase;
                    if (pEvergreenBase != null &&
                       pEvergreenBase.EvergreenType == type)
                    {
                        CoreTask removeTask = CoreTask.Wrap(pair.Value.OnRemove());
                        if (removeTask.Prime())
                        {
                            yield return StartCoroutine(removeTask);
                        }
                        Destroy((Component)pair.Value);
                        playerEffects.Value.Remove(pair.Key);
                        break;
                    }
                }
            }

            //Remove original evergreen
            if (_originalEvergreenEffects.Contains(type)
            && !_removedOriginalEvergreenEffects.Contains(type)
            && !pDontRemoveOriginalEvergreen)
            {
                // The removed-list check above keeps a type from being recorded twice, which would
                // make ClearOriginalEffect add two components for it.
                RemoveOriginalEvergreenEffect(type);
            }
        }
        #endregion

        #region Original Evergreen

        /// <summary>
        /// Ignores duplicates, so each type appears at most once.
        /// </summary>
        public void AddOriginalEvergreenEffect(EvergreenType type)
        {
            if (_originalEvergreenEffects != null &&
                !_originalEvergreenEffects.Contains(type))
            {
                _originalEvergreenEffects.Add(type);
            }
        }

        /// <summary>
        /// Maps the evergreen type to its component type and destroys the first such component on
        /// this GameObject, if one exists. The type is recorded as removed even when no component
        /// was found, and no duplicate check is made here.
        /// </summary>
        public void RemoveOriginalEvergreenEffect(EvergreenType type)
        {
            Type effectType = EffectUtility.GetTypeFromEvergreen(type);
            Component component = gameObject.GetComponent(effectType);
            if (component != null)
            {
                Destroy(component);
            }

            _removedOriginalEvergreenEffects.Add(type);
        }

        /// <summary>
        /// Restores each removed original evergreen by adding a fresh component of its mapped type.
        /// The list is then emptied, so HasOriginalEvergreen reports those types again.
        /// </summary>
        public void ClearOriginalEffect()
        {
            for (int i = 0; i < _removedOriginalEvergreenEffects.Count; i++)
            {
                gameObject.AddComponent(EffectUtility.GetTypeFromEvergreen(_removedOriginalEvergreenEffects[i]));
            }
            _removedOriginalEvergreenEffects.Clear();
        }
        #endregion

        #region Get Set
        /// <summary>
        /// Copies another controller's effects onto this GameObject. For the timed lists, an
        /// instance already present in this list is skipped; otherwise its component is copied
        /// here, CopyEffect carries its state over, and the copy is appended. Permanent effects are
        /// matched through HasPermanentEffect by their source controller, card and action.
        /// </summary>
        public void CopyEffects(EffectController otherEffects, bool restoreOriginalEffects = false)
        {
            for (int i = 0; i < otherEffects._untilBeginningOfTurnEffects.Count; i++)
            {
                if (!_untilBeginningOfTurnEffects.Contains(otherEffects._untilBeginningOfTurnEffects[i]))
                {
                    IEffect effect = (IEffect)((Component)otherEffects._untilBeginningOfTurnEffects[i]).CopyComponentTo(gameObject);
                    effect.CopyEffect(otherEffects._untilBeginningOfTurnEffects[i]);
                    _untilBeginningOfTurnEffects.Add(effect);
                }

            }
            for (int i = 0; i < otherEffects._untilEndOfTurnEffects.Count; i++)
            {
                if (!_untilEndOfTurnEffects.Contains(otherEffects._untilEndOfTurnEffects[i]))
                {
                    IEffect effect = (IEffect)((Component)otherEffects._untilEndOfTurnEffects[i]).CopyComponentTo(gameObject);
                    effect.CopyEffect(otherEffects._untilEndOfTurnEffects[i]);
                    _untilEndOfTurnEffects.Add(effect);
                }
            }
            for (int i = 0; i < otherEffects.m_lOnlyThisAbilityEffects.Count; i++)
            {
                if (!m_lOnlyThisAbilityEffects.Contains(otherEffects.m_lOnlyThisAbilityEffects[i]))
                {
                    IEffect effect = (IEffect)((Component)otherEffects.m_lOnlyThisAbilityEffects[i]).CopyComponentTo(gameObject);
                    effect.CopyEffect(otherEffects.m_lOnlyThisAbilityEffects[i]);
                    m_lOnlyThisAbilityEffects.Add(effect);

                    // Copying an OnlyThisAbility effect raises the shared flag, just as
                    // registering one does.
                    m_bAbilityEffectsAdded = true;
                }
            }
            foreach (KeyValuePair<Card, Dictionary<object, IEffect>> pair in otherEffects._permanentCardEffects)
            {
                foreach (KeyValuePair<object, IEffect> innerPair in pair.Value)
                {
                    // A missing entry gets a copied component, registered under the other
                    // controller's card and action keys, which also sets its lifetime to
                    // Permanent.
                    if (!HasPermanentEffect(innerPair.Value.SourceController, innerPair.Value.SourceCard, innerPair.Value.SourceAction))
                    {
                        IEffect effect = (IEffect)((Component)innerPair.Value).CopyComponentTo(gameObject);
                        effect.CopyEffect(innerPair.Value);
                        RegisterPermanentCardEffect(effect, pair.Key, innerPair.Key);
                    }
                    //If Stats modifier and stacking, then add to original effect
                    else if (innerPair.Value is StatsModifier && innerPair.Value.SourceAction is ActionData && ((ActionData)innerPair.Value.SourceAction).EffectIsStackable)
                    {
                        // Stacking adds stats into the existing modifier: an existing +2/+1
                        // meeting a copied +1/+1 becomes +3/+2, and no new component is made.
                        // Duplicates that are not stackable are left alone.
                        StatsModifier statsModifier = (StatsModifier)GetPermanentCardEffect(innerPair.Value.SourceCard, innerPair.Value.SourceAction);
                        statsModifier.Power += ((StatsModifier)innerPair.Value).Power;
                        statsModifier.Toughness += ((StatsModifier)innerPair.Value).Toughness;
                    }
                }
            }

            foreach (KeyValuePair<PlayerController, Dictionary<object, IEffect>> pair in otherEffects._permanentPlayerEffects)
            {
                foreach (KeyValuePair<object, IEffect> innerPair in pair.Value)
                {
                    if (!HasPermanentEffect(innerPair.Value.SourceController, innerPair.Value.SourceCard, innerPair.Value.SourceAction))
                    {
                        IEffect effect = (IEffect)((Component)innerPair.Value).CopyComponentTo(gameObject);
                        effect.CopyEffect(innerPair.Value);
                        // Registered under the copy's own source controller and action, not under
                        // the other dictionary's player key.
                        RegisterPermanentPlayerEffect(effect, effect.SourceController, effect.SourceAction);
                    }
                    //If Stats modifier and stacking, then add to original effect
                    else if (innerPair.Value is StatsModifier && innerPair.Value.SourceAction is ActionData && ((ActionData)innerPair.Value.SourceAction).EffectIsStackable)
                    {
                        StatsModifier statsModifier = (StatsModifier)GetPermanentPlayerEffect(innerPair.Value.SourceController, innerPair.Value.SourceAction);
                        statsModifier.Power += ((StatsModifier)innerPair.Value).Power;
                        statsModifier.Toughness += ((StatsModifier)innerPair.Value).Toughness;
                    }
                }
            }
            // Runs last, so restored original evergreen components are added after all copied
            // effects.
            if (restoreOriginalEffects)
            {
                ClearOriginalEffect();
            }
        }

        /// <summary>
        /// Returns the live static list itself, so callers see later Awake and OnDestroy changes.
        /// </summary>
        public static List<EffectController> GetAllEffectControllers()
        {
            return m_lAllEffectControllers;
        }

        /// <summary>
        /// Starts a DestroyPermanentEffect coroutine on every live controller through the
        /// CoroutineHelper singleton and returns without waiting. A null card or action does
        /// nothing.
        /// </summary>
        public static void DestroyPermanentEffectsGlobal(Card card, ActionData action)
        {
            if (null == card || action == null)
            {
                return;
            }

            for (int i = 0; i < m_lAllEffectControllers.Count; i++)
            {
                SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(m_lAllEffectControllers[i].DestroyPermanentEffect(card, action));
            }
        }

        /// <summary>
        /// Spawns a help popup from the icons pool only when show is true, popups are allowed and a
        /// prefab is given; with show false, the whole body is skipped. Parent and offsets depend
        /// on the scene. The game context uses its AnimationParent with game offsets. The upgrade
        /// vault uses the icon's grandparent with only the base game offset. Any other scene uses
        /// the grandparent with menu offsets.
        /// </summary>
        public static void ShowEffectHelpPopup(bool show, UGUIEvergreenIconView iconView = null, GameObject popupPrefab = null)
        {
            if (show && _canShowHelpPopup && popupPrefab != null)
            {
                GameObject instance = PoolManager.Pools[Constants.kIconsPoolName].Spawn(popupPrefab).gameObject;
                RectTransform parentTransform = null;
                Vector3 popupOffset = Vector3.zero;
                Vector3 popupRightOffset = Vector3.zero;
                bool uiMenuOffsetRight = false;
                if (GameContext.Instance != null)
                {
                    parentTransform = GameContext.Instance.AnimationParent;
                    popupOffset = _evergreenPopupGameSceneOffset;
                    popupRightOffset = _evergreenPopupGameSceneRightOffset;
                }
                else if (UpgradeVaultContext.Instance != null)
                {
                    // This branch and the next dereference iconView; only the game context path
                    // works without it.
                    parentTransform = iconView.transform.parent.parent as RectTransform;
                    popupOffset = _evergreenPopupGameSceneOffset;
                }
                else
                {
                    UGUIBaseDeckCardView deckCardView = iconView.transform.GetComponentInParent<UGUIBaseDeckCardView>();

                    // Inside a grid, deck cards at odd sibling indexes get the right offset and a
                    // right-side popup. Index 3 gives 3 % 2 = 1 and flips; index 2 stays on the
                    // left.
                    if (iconView.transform.GetComponentInParent<GridLayoutGroup>() != null &&
                        deckCardView != null &&
                        deckCardView.transform.GetSiblingIndex() % 2 != 0)
                    {
                        popupRightOffset = _evergreenPopupMenuRightOffset;
                        iconView.isLeftSide = false;
                    }
                    parentTransform = iconView.transform.parent.parent as RectTransform;
                    popupOffset = _evergreenPopupMenuOffset;
                    uiMenuOffsetRight = true;
                }

                // Without a parent, the spawned instance is left as spawned and no view is
                // initialized.
                if (parentTransform != null)
                {
                    instance.transform.SetParent(parentTransform, false);
                    // Scale is reset after reparenting with worldPositionStays false.
                    instance.transform.localScale = Vector3.one;

                    _helpPopupView = instance.GetComponent<UGUIEvergreenHelpPopupGenericView>();
                    if (_helpPopupView != null)
                    {
                        _helpPopupView.InitializePopup(iconView, popupOffset, popupRightOffset, uiMenuOffsetRight);
                    }
                }
            }
        }

        public static bool CanShowEffectHelpPopup
        {
            get
            {
                return _canShowHelpPopup;
            }
            set
            {
                _canShowHelpPopup = value;

                // Turning popups off also calls ShowEffectHelpPopup with show false, which leaves
                // its body unrun.
                if (!value)
                {
                    EffectController.ShowEffectHelpPopup(value, null, null);
                }
            }
        }

        /// <summary>
        /// True only while the type is original and has not been removed since the last
        /// ClearOriginalEffect.
        /// </summary>
        public bool HasOriginalEvergreen(EvergreenType eEvergreen)
        {
            return _originalEvergreenEffects.Contains(eEvergreen) && !_removedOriginalEvergreenEffects.Contains(eEvergreen);                
        }

        /// <summary>
        /// Returns true at the first type that passes HasOriginalEvergreen's test; an empty list
        /// gives false.
        /// </summary>
        public bool HasAnyOriginalEvergreen(List<EvergreenType> eEvergreens)
        {
            for (int i = 0; i < eEvergreens.Count; i++)
            {
                if(_originalEvergreenEffects.Contains(eEvergreens[i]) && !_removedOriginalEvergreenEffects.Contains(eEvergreens[i]))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the first entry in m_lCustomSources with the same card and type, or else a new
        /// DummyCardSourceAction for the pair. Because of value equality, either one serves as the
        /// same key in the permanent dictionaries.
        /// </summary>
        public object GetCustomSource(Card pCard, Type pType)
        {
            object pSource = null;
            bool bContinueSearch = true;
            // bContinueSearch ends the loop at the first match.
            for (int i = 0; i < m_lCustomSources.Count && bContinueSearch; i++)
            {
                DummyCardSourceAction pTarget = m_lCustomSources[i];
                if (pTarget.m_pCard == pCard && pTarget.m_pEvergreenType == pType)
                {
                    pSource = pTarget;
                    bContinueSearch = false;
                }
            }
            if (pSource == null)
            {
                pSource = new DummyCardSourceAction(pCard, pType);
            }
            return pSource;
        }
        #endregion
    }
}
