/*
 * Runs a card's abilities for one trigger event in two phases. DoBegin builds groups of
 * ActionRunners from the matching Ability components and lets each runner select targets.
 * DoResolve then executes the selected runners in sequence or in parallel. DoExecute chains the
 * two and runs resolution only when selection ended in Success. Groups are stored in
 * _actionGroupsBySource, which DoBegin fills and DoResolve reads, so DoBegin must run first on the
 * same instance. A static table, filled by reflection, maps each TriggerType to a TriggerBase
 * resolver that checks trigger conditions and supplies description text.
 */
using System;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using MTGPQ.Model;
using MTGPQ.Data;
using MTGPQ.Effects;
using MTGPQ.Actions;
using MTGPQ.Selectors;
using MTGPQ.Conditions;
using MTGPQ.Controller;
using MTGPQ.LoopPrevention;
using Lorrorio.Core;

namespace MTGPQ.Abilities
{
	public class AbilityRunner
	{
		/// <summary>
		/// Holds the runners built from one ability's actions, in action order, together with the
		/// ability's execution type. Its GroupStatus is set during selection in DoBegin and read in
		/// DoResolve to skip groups that did not reach Success.
		/// </summary>
		private class ActionGroup
		{
			private ActionExecutionType _executionType = ActionExecutionType.Sequence;
			private List<ActionRunner> _actionGroups = new List<ActionRunner>();
			private SelectionStatus _groupStatus;

			public ActionGroup(ActionExecutionType executionType)
			{
				_executionType = executionType;
			}

			public List<ActionRunner> ActionRunners { get { return _actionGroups; } }
			public ActionExecutionType ExecutionType { get { return _executionType; } }
			public SelectionStatus GroupStatus { get { return _groupStatus; } set { _groupStatus = value; } }
		}

		/// <summary>
		/// Collects the target group of every non-chained runner whose DoBegin ran. Nothing in this
		/// class clears it.
		/// </summary>
		private TargetGroup _targetGroup = new TargetGroup();
		/// <summary>
		/// Each key is either an ability's OriginalCard or the Ability itself. The list at index i
		/// lines up with index i of the matching list in DoBegin's lAbilitiesCasted, and that is
		/// how each group finds its AbilitySource.
		/// </summary>
		private Dictionary<System.Object, List<ActionGroup>> _actionGroupsBySource = new Dictionary<System.Object, List<ActionGroup>>();
		/// <summary>
		/// Shared by all instances and filled once by the static constructor. For any trigger type,
		/// the first resolver registered is the one kept.
		/// </summary>
		private static Dictionary<TriggerType, TriggerBase> _triggerResolvers = new Dictionary<TriggerType, TriggerBase>();

		private AbilityEventData m_pAbilityEventData;
		private TriggerType? m_eTriggerType;
		private TriggerTiming m_eTriggerTiming;
		private SourceType m_eSourceType;
		private SelectionStatus m_eSelectionStatus;

		/// <constructors>
		public AbilityRunner()
		{
			
		}

		/// <summary>
		/// A null trigger type means abilities are not filtered by trigger type in DoBegin, and no
		/// resolver Check runs.
		/// </summary>
		public AbilityRunner(AbilityEventData pAbilityEventData, TriggerType? eTriggerType, TriggerTiming eTriggerTiming = TriggerTiming.After, SourceType eSourceType = SourceType.This)
		{
			this.m_pAbilityEventData = pAbilityEventData;
			this.m_eTriggerType = eTriggerType;
			this.m_eTriggerTiming = eTriggerTiming;
			this.m_eSourceType = eSourceType;
		}

		/// <summary>
		/// Returns "NO_IMP" when no resolver is registered for the ability's trigger type;
		/// otherwise the resolver supplies the text.
		/// </summary>
		public static string GetDescription(CardData cardData, AbilityData abilityData)
		{
			TriggerBase pTriggerResolver;
			if (!_triggerResolvers.TryGetValue(abilityData.TriggerType, out pTriggerResolver))
				return "NO_IMP";

			return pTriggerResolver.GetDescription(cardData, abilityData);
		}

		public static string GetSubject(CardData cardData, AbilityData abilityData, ActionData action)
		{
			TriggerBase pTriggerResolver;
			if (!_triggerResolvers.TryGetValue(abilityData.TriggerType, out pTriggerResolver))
				return "UNKNOWN";

			// ContextCard targets use the resolver's context subject. TriggerCard targets, and
			// every other target type below, use the trigger subject.
			switch(action.TargetType)
			{
				case TargetType.ContextCard: return pTriggerResolver.GetContextSubject(cardData, abilityData);
				case TargetType.TriggerCard: return pTriggerResolver.GetTriggerSubject(cardData, abilityData);
			}

			return pTriggerResolver.GetTriggerSubject(cardData, abilityData);
		}

		/// <summary>
		/// Scans the "Assembly-CSharp" assembly for subclasses of TriggerBase and creates one
		/// instance for each TriggerResolverAttribute they carry. A class with several attributes
		/// is registered under each of their types. Activator.CreateInstance needs a parameterless
		/// constructor.
		/// </summary>
		static AbilityRunner()
		{
			Assembly pMyAssembly = Assembly.Load("Assembly-CSharp");
			Type[] pTypes = pMyAssembly.GetTypes();

			foreach (Type pType in pTypes)
			{
				if (!pType.IsSubclassOf(typeof(TriggerBase)))
					continue;

				object[] pAttrs = pType.GetCustomAttributes(true);
				foreach (object pAttr in pAttrs)
				{
					if (!(pAttr is TriggerResolverAttribute))
						continue;

					TriggerResolverAttribute pResolverAttr = pAttr as TriggerResolverAttribute;
					// When two classes claim the same trigger type, the one met first in GetTypes
					// order wins and the later one is skipped.
					if (_triggerResolvers.ContainsKey(pResolverAttr.type))
						continue;

					_triggerResolvers.Add(pResolverAttr.type, Activator.CreateInstance(pType) as TriggerBase);
				}
			}
		}

		/// <accessors>
		public AbilityEventData AbilityEventData { get { return m_pAbilityEventData; } }
		public TriggerType? Type { get { return m_eTriggerType; } }
		public TriggerTiming Timing { get { return m_eTriggerTiming; } }
		public SourceType Source { get { return m_eSourceType; } }

		public TargetGroup TargetGroup { get { return _targetGroup; } }

		public SelectionStatus SelectionStatus { get { return m_eSelectionStatus; } }
		/// <summary>
		/// DoResolve overwrites the status with each sequentially resolved runner's status, so
		/// after resolution these flags reflect the last runner that ran.
		/// </summary>
		public bool Canceled { get { return m_eSelectionStatus == SelectionStatus.Canceled; } }
		public bool Error { get { return m_eSelectionStatus == SelectionStatus.Error; } }

		/// <summary>
		/// Each nested enumerator is wrapped in a CoreTask and started on the shared
		/// CoroutineHelper only when Prime returns true.
		/// </summary>
		public IEnumerator DoExecute(LoopPreventionSystem pLoopPreventionSystem, SelectorBase selector, List<Ability> abilities = null, LocationType location = LocationType.None)
		{
			CoreTask task = CoreTask.Wrap(DoBegin(selector, abilities, location, pLoopPreventionSystem));
			if (task.Prime() == true)
				yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(task);

			// Resolution is skipped unless selection produced Success, for example when a player
			// cancels or when every group fails.
			if (m_eSelectionStatus != SelectionStatus.Success)
				yield break;

			task = CoreTask.Wrap(DoResolve(pLoopPreventionSystem));
			if (task.Prime() == true)
				yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(task);
		}

		public IEnumerator DoBegin(SelectorBase selector, List<Ability> lAbilities = null, LocationType location = LocationType.None, LoopPreventionSystem pLoopPreventionSystem = null)
		{
			// A disabled source card cancels the whole run before any ability is looked at.
			if ((null != m_pAbilityEventData.SourceCard) && m_pAbilityEventData.SourceCard.IsDisabled)
			{
				m_eSelectionStatus = SelectionStatus.Canceled;
				yield break;
			}

			bool bCountdownOver = false;
			if (pLoopPreventionSystem != null)
			{
				// The interrupt check is advanced once by hand. A null Current means it still has
				// work to do, so it is finished as a coroutine, and its last Current is then read
				// as a bool. True means the loop countdown is over and cancels the run.
				var pTask = pLoopPreventionSystem.CheckInterrupt();
				pTask.MoveNext();
				if (pTask.Current == null)
					yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(pTask);
				bCountdownOver = (bool)pTask.Current;
			}

			if (bCountdownOver)
			{
				m_eSelectionStatus = SelectionStatus.Canceled;
				yield break;
			}

			TriggerBase pResolver = null;
			if (m_eTriggerType != null)
			{
				// An unregistered trigger type logs an error and exits without changing the
				// selection status.
				if (!_triggerResolvers.TryGetValue(m_eTriggerType.Value, out pResolver))
				{
					Debug.LogError(string.Format("[TriggerRunner] Unable to resolve type '{0}.{1}', No implementation was found.", m_eSourceType, m_eTriggerType));
					yield break;
				}
			}

			// With no explicit list, every Ability component on the source card is used. The list
			// is a new one, so the removals below do not touch the card.
			if ((null == lAbilities) && (null != m_pAbilityEventData.SourceCard))
				lAbilities = new List<Ability>(m_pAbilityEventData.SourceCard.GetComponents<Ability>());

			if ((null == lAbilities) || (lAbilities.Count <= 0))
				yield break;

			if (lAbilities != null)
			{
				// Walks backwards so that RemoveAt does not skip the element after a removed one.
				// When the caller passed a list, that same list is shortened.
				for (int i = lAbilities.Count - 1; i >= 0; i--)
				{
					Ability pAbility = lAbilities[i];
					if (pAbility.IsLimitReached())
						lAbilities.RemoveAt(i);
				}
			}

			if (lAbilities.Count <= 0)
				yield break;

			// Drops groups left from an earlier DoBegin on this instance before rebuilding them.
			_actionGroupsBySource.Clear();
			Dictionary<System.Object, List<Ability>> lAbilitiesCasted = new Dictionary<System.Object, List<Ability>>();
			for (int i = 0; i < lAbilities.Count; i++)
			{
				Ability pAbility = lAbilities[i];
				bool bValidAbility = false;
				// An ability matches when its timing equals this runner's timing and either both
				// locations are None, or the requested location equals the ability's
				// SourceLocation and the card is there now. Example: location Hand, SourceLocation
				// Hand, card in Hand, so it is valid.
				if (((pAbility.Data.TriggerTiming == m_eTriggerTiming) && ((location == LocationType.None && pAbility.Data.SourceLocation == LocationType.None) || (location == pAbility.Data.SourceLocation && m_pAbilityEventData.SourceCard.Location == location))))
					bValidAbility = true;
				else if (location == LocationType.Hand && pAbility.Data.ExtraBoolValue && pAbility.Data.TriggerTiming == m_eTriggerTiming && m_pAbilityEventData.SourceCard.Location == location)
				{
					// Second path: an ability with ExtraBoolValue, on a card in Hand at the right
					// timing, is accepted only for the OnBeginUpkeep and OnBeginEndStep triggers.
					if(pAbility.Data.TriggerType == TriggerType.OnBeginUpkeep || pAbility.Data.TriggerType == TriggerType.OnBeginEndStep)
						bValidAbility = true;
				}
				if (bValidAbility)
				{
					// A group is created even for abilities that fail the type and source filter
					// below. It stays empty and is dropped by the count check further down.
					ActionGroup pActionGroup = new ActionGroup(pAbility.Data.ExecutionType);

					if ((m_eTriggerType == null || pAbility.Data.TriggerType == m_eTriggerType.Value) && (pAbility.Data.SourceType == m_eSourceType))
					{
						// When the resolver rejects the event, global permanent effects are
						// destroyed for each action flagged DestroyEffectConditionFail, and the
						// ability contributes no group.
						if (pResolver != null && !pResolver.Check(m_pAbilityEventData, pAbility.Data))
						{
							for (int j = 0; j < pAbility.Data.Actions.Count; j++)
							{
								ActionData pActionData = pAbility.Data.Actions[j];
								if (pActionData != null && pActionData.DestroyEffectConditionFail)
									EffectController.DestroyPermanentEffectsGlobal(m_pAbilityEventData.SourceCard, pAbility.Data.Actions[j]);
							}
							continue;
						}

						for(int j=0; j < pAbility.Data.Actions.Count; j++)
						{
							ActionData pActionData = pAbility.Data.Actions[j];
							// A Chain action shares the previous runner's target group and is
							// linked to that runner, so it acts on the same targets. In first
							// position it aborts the whole DoBegin with an error log.
							if (pActionData.TargetType == TargetType.Chain)
							{
								if (j == 0)
								{
									Debug.LogError("[AbilityRunner] ActionData.TargetType was set to 'Chain' but it is the first action!");
									yield break;
								}

								// Index j-1 is valid because each earlier action in this loop
								// added exactly one runner.
								ActionRunner pPreviousActionRunner = pActionGroup.ActionRunners[j - 1];

								var pActionRunner = new ActionRunner(m_pAbilityEventData, pActionData, pPreviousActionRunner.TargetGroup, pAbility.Data.OptionalForCasting);
								pActionRunner.SetChainTargetGroup(pPreviousActionRunner);
								pActionGroup.ActionRunners.Add(pActionRunner);
							}
							else if (pActionData.TargetType == TargetType.ChainController)
							{
								if (j == 0)
								{
									Debug.LogError("[AbilityRunner] ActionData.TargetType was set to 'ChainController' but it is the first action!");
									yield break;
								}

								// A ChainController starts with an empty target group. During
								// selection it is filled with the controllers of the previous
								// runner's targets.
								var pActionRunner = new ActionRunner(m_pAbilityEventData, pActionData, new TargetGroup(), pAbility.IsOptionalForCasting());
								pActionGroup.ActionRunners.Add(pActionRunner);
							}
							else
							{
								pActionGroup.ActionRunners.Add(new ActionRunner(m_pAbilityEventData, pActionData, null, pAbility.IsOptionalForCasting()));
							}
						}
					}

					// Abilities that share an OriginalCard collect under one key; otherwise each
					// ability is its own key. Groups and abilities are appended together, so their
					// indexes stay aligned.
					if (pActionGroup.ActionRunners.Count > 0)
					{
						if (pAbility.OriginalCard != null)
						{
							if (!_actionGroupsBySource.ContainsKey(pAbility.OriginalCard))
							{
								_actionGroupsBySource.Add(pAbility.OriginalCard, new List<ActionGroup>() { pActionGroup });
								lAbilitiesCasted.Add(pAbility.OriginalCard, new List<Ability>() { pAbility });
							}
							else
							{
								_actionGroupsBySource[pAbility.OriginalCard].Add(pActionGroup);
								lAbilitiesCasted[pAbility.OriginalCard].Add(pAbility);
							}
						}
						else
						{
							if (!_actionGroupsBySource.ContainsKey(pAbility))
							{
								_actionGroupsBySource.Add(pAbility, new List<ActionGroup>() { pActionGroup });
								lAbilitiesCasted.Add(pAbility, new List<Ability>() { pAbility });
							}
							else
							{
								_actionGroupsBySource[pAbility].Add(pActionGroup);
								lAbilitiesCasted[pAbility].Add(pAbility);
							}
						}
						
					}
				}
			}

			if (_actionGroupsBySource.Count <= 0)
				yield break;

			// Selection pass. For each key, the groups are walked in order and each group's
			// runners in order. Runner outcomes decide each group's status, and the counted
			// successful groups decide the key's status.
			foreach (KeyValuePair<System.Object, List<ActionGroup>> entry in _actionGroupsBySource)
			{
				List<ActionGroup> lActionGroups = entry.Value;
				List<Ability> lAbilitiesCastedBySource = lAbilitiesCasted[entry.Key];
				int groupSuccessfulNB = 0;
				for (int i = 0; i < lActionGroups.Count; i++)
				{
					int actionSuccessfulNB = 0;
					ActionGroup group = lActionGroups[i];
					// A group starts as Success and is downgraded by failing runners, as the
					// execution type allows.
					group.GroupStatus = SelectionStatus.Success;
                    for (int j = 0; j < group.ActionRunners.Count; j++)
					{
						var pActionRunner = group.ActionRunners[j];
						// Index i picks the ability that produced this group, thanks to the
						// aligned appends above.
						pActionRunner.AbilitySource = lAbilitiesCastedBySource[i];
						SelectionStatus actionStatus = SelectionStatus.Success;
                        bool bOptionalAction = pActionRunner.Optional;
						bool bHasConditions = pActionRunner.ActionData.Conditions != null && pActionRunner.ActionData.Conditions.Count > 0;
						// Failing action-level conditions mark the action Error, so it does no
						// target selection.
						if (bHasConditions && !ConditionRunner.Check(m_pAbilityEventData, pActionRunner.ActionData.Conditions, pActionRunner.ActionData.HasOptionalConditions, true))
						{
							actionStatus = SelectionStatus.Error;
						}
					
						// A ChainResult copies the previous runner's status and takes that
						// runner's TargetGroupResult as its own target group. The local
						// actionStatus stays Success here unless its own conditions failed.
						if(pActionRunner.ActionData.TargetType == TargetType.ChainResult)
						{
							if (j >= 1 && actionStatus != SelectionStatus.Error)
							{
								var previousActionRunner = group.ActionRunners[j-1];
								pActionRunner.SelectionStatus = previousActionRunner.SelectionStatus;
								pActionRunner.TargetGroup= previousActionRunner.AbilityEventData.TargetGroupResult;
							}
						}
						else if (pActionRunner.ActionData.TargetType != TargetType.Chain && pActionRunner.ActionData.TargetType != TargetType.ChainController)
						{
							// A plain runner selects targets through its own DoBegin with the
							// selector. Its targets are merged into _targetGroup, and its status
							// becomes the action status.
							if (actionStatus != SelectionStatus.Error)
							{
								CoreTask task = CoreTask.Wrap(pActionRunner.DoBegin(selector));
								if (task.Prime() == true)
									yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(task);

								_targetGroup.Add(pActionRunner.TargetGroup);
								actionStatus = pActionRunner.SelectionStatus;
							}
						}
						else
						{
							// Chain and ChainController runners inherit the previous runner's
							// status, unless their own conditions failed. A non-optional chained
							// runner also takes the previous runner's optional flag.
							if (j >= 1 && group.ActionRunners[j - 1] != null)
							{
								ActionRunner pPreviousActionRunner = group.ActionRunners[j - 1];
								if(actionStatus != SelectionStatus.Error)
								{
									pActionRunner.SelectionStatus = pPreviousActionRunner.SelectionStatus;
								}
								if(!bOptionalAction)
								{
									bOptionalAction = pPreviousActionRunner.Optional;
								}
								if (pActionRunner.ActionData.TargetType == TargetType.ChainController)
								{
									// Gathers each distinct controller of the previous runner's
									// creatures, supports and cards. ContextCard is set to each
									// creature whose controller is newly added, so the last such
									// creature remains. Example: creatures of A, A, B give players
									// [A, B] and ContextCard = B's creature.
									TargetGroup pChainControllerTarget = new TargetGroup();
									if (pPreviousActionRunner.ActionData.TargetType != TargetType.ChainController)
									{
										for (int k = 0; k < pPreviousActionRunner.TargetGroup.Creatures.Count; k++)
										{
											PlayerController pChainControllerPlayer = pPreviousActionRunner.TargetGroup.Creatures[k].Card.Controller;
											if (!pChainControllerTarget.Players.Contains(pChainControllerPlayer))
											{
												pActionRunner.AbilityEventData.ContextCard = pPreviousActionRunner.TargetGroup.Creatures[k].Card;
												pChainControllerTarget.Players.Add(pChainControllerPlayer);
											}
										}
										for (int k = 0; k < pPreviousActionRunner.TargetGroup.Supports.Count; k++)
										{
											PlayerController pChainControllerPlayer = pPreviousActionRunner.TargetGroup.Supports[k].Card.Controller;
											if (!pChainControllerTarget.Players.Contains(pChainControllerPlayer))
											{
												pChainControllerTarget.Players.Add(pChainControllerPlayer);
											}
										}
										for (int k = 0; k < pPreviousActionRunner.TargetGroup.Cards.Count; k++)
										{
											PlayerController pChainControllerPlayer = pPreviousActionRunner.TargetGroup.Cards[k].Controller;
											if (!pChainControllerTarget.Players.Contains(pChainControllerPlayer))
											{
												pChainControllerTarget.Players.Add(pChainControllerPlayer);
											}
										}
									}
									else
									{
										
										// When the previous runner is also a ChainController, its
										// players are copied directly. The local group stays
										// empty, so the AddRange below adds nothing.
										pActionRunner.TargetGroup.Players.AddRange(pPreviousActionRunner.TargetGroup.Players);
									}
									
									pActionRunner.TargetGroup.Players.AddRange(pChainControllerTarget.Players);
								}
								else if (pPreviousActionRunner.ActionData.TargetType == TargetType.ChainResult)
								{
									pActionRunner.TargetGroup = pPreviousActionRunner.TargetGroup;
								}
							}
                        }
                        // Plain Sequence and Parallel groups stop at the first non-Success action
                        // and take its status. Force types change status and stop only on a
                        // non-optional Canceled or Error. SequenceStopsOnSucess records a
                        // non-optional Canceled or Error but keeps going, and stops on an optional
                        // Canceled. Other failures in these types are ignored.
                        if (actionStatus != SelectionStatus.Success)
                        {
                            if ((group.ExecutionType != ActionExecutionType.ForceSequence
                                    && group.ExecutionType != ActionExecutionType.ForceParallel
                                    && group.ExecutionType != ActionExecutionType.SequenceStopsOnSucess)
                                    || ((actionStatus == SelectionStatus.Canceled || actionStatus == SelectionStatus.Error)
                                            && !bOptionalAction)) 
                            {
                                group.GroupStatus = actionStatus;
                                if(group.ExecutionType != ActionExecutionType.SequenceStopsOnSucess)
                                {
                                    break;
                                }
                            }
                            else if(actionStatus == SelectionStatus.Canceled 
                                    && group.ExecutionType == ActionExecutionType.SequenceStopsOnSucess)
                            {
                                break;
                            }
                        } 
                        else
                        {
                            actionSuccessfulNB++;
                        }
                    }
                    // For Force types, a group that was not canceled becomes Error when none of
                    // its actions succeeded, and counts when it remains Success. The continue
                    // skips the tail below, so a Force group's Error neither resets the count nor
                    // stops later groups.
                    if (group.ExecutionType == ActionExecutionType.ForceSequence
                                    || group.ExecutionType == ActionExecutionType.ForceParallel)
                    {
                        if(group.GroupStatus != SelectionStatus.Canceled)
                        {
                            if(actionSuccessfulNB == 0)
                            {
                                group.GroupStatus = SelectionStatus.Error;
                            }

                            if(group.GroupStatus == SelectionStatus.Success)
                            {
                                groupSuccessfulNB++;
                            }
                            continue;

                        }
                    }
                    // For SequenceStopsOnSucess, one successful action restores Success even after
                    // a recorded non-optional Error, but a Canceled group is never restored. A
                    // group with no success does not count and does not stop later groups.
                    if (group.ExecutionType == ActionExecutionType.SequenceStopsOnSucess)
                    {
                        if (group.GroupStatus != SelectionStatus.Canceled)
                        {
                            if (actionSuccessfulNB > 0)
                            {
                                group.GroupStatus = SelectionStatus.Success;
                                groupSuccessfulNB++;
                            }
                        }
                    }
                    else
                    {
                        // For other types, a Canceled or Error group wipes this key's success
                        // count and skips its remaining groups. Example: groups [Success, Error]
                        // give a count of 0, so the key ends as Error. Canceled also cancels the
                        // whole runner.
                        if (group.GroupStatus == SelectionStatus.Canceled
                            || group.GroupStatus == SelectionStatus.Error)
                        {
                            groupSuccessfulNB = 0;
                            if (group.GroupStatus == SelectionStatus.Canceled)
                            {
                                m_eSelectionStatus = SelectionStatus.Canceled;
                            }
                            break;
                        }
                        groupSuccessfulNB++;
                    }
                }

                // Once Canceled, the status stays Canceled for every later key. Otherwise each key
                // overwrites it, so the last key processed decides between Success and Error.
                if (m_eSelectionStatus != SelectionStatus.Canceled)
                {
                    if (groupSuccessfulNB > 0)
                    {
                        m_eSelectionStatus = SelectionStatus.Success;
                    }
                    else
                    {
                        m_eSelectionStatus = SelectionStatus.Error;
                    }
                }

                if (m_eSelectionStatus == SelectionStatus.Success && lAbilitiesCasted != null)
                {

                    // Every ability under this key is told it executed, but only when the key's
                    // selection succeeded.
                    foreach (Ability ability in lAbilitiesCastedBySource)
                    {
                        ability.OnExecuted();
                    }
                }

            }
        }

		/// <summary>
		/// Counts the card's abilities with the given trigger, skipping those optional for casting.
		/// For OnCardAbilityActivated with a count filter, it also requires Filter.Count to match.
		/// Returns false when every counted ability fails, or at once when a failing ability is
		/// LinkedToOtherAbilities. Returns true when nothing was counted.
		/// </summary>
		public bool HasValidTarget(SelectorBase selector, TriggerType eTriggerFilter, int? iCountFilter = null)
		{
			List<Ability> lAbilities = new List<Ability>(m_pAbilityEventData.SourceCard.GetComponents<Ability>());
			int validAbilityCount = 0;
			int conditionFailCount = 0;
			for (int i = 0; i < lAbilities.Count; i++)
			{
				Ability pAbility = lAbilities[i];
				bool bValidAbility = false;

				if (pAbility.Data.TriggerType == eTriggerFilter)
				{
					bValidAbility = true;
					if (iCountFilter.HasValue && eTriggerFilter == TriggerType.OnCardAbilityActivated)
					{
						if (pAbility.Data.Filter.Count.Value == iCountFilter.Value)
						{
							bValidAbility = true;
						}
						else
						{
							bValidAbility = false;
						}
					}
				}

				if (bValidAbility && !pAbility.IsOptionalForCasting())
				{
					validAbilityCount++;
					bool bCondFail = false;
					// Ability-level conditions are checked here; actions are checked separately
					// below.
					if (pAbility.Data.Conditions != null)
					{
						if (!ConditionRunner.Check(m_pAbilityEventData, pAbility.Data.Conditions, pAbility.Data.HasOptionalConditions, true))
						{
							bCondFail = true;
						}
					}

					int actionFailedNB = 0;
					bool hasPreviousActionFailed = false;
					// Each action is tested with a throwaway runner. Failing conditions count as a
					// failure, and so does having no conditions and no valid target. A Chain or
					// ChainController right after a failed action also fails. Example: [A fails,
					// Chain B, C passes] gives 2 failures of 3, so the ability still passes.
					for (int j = 0; j < pAbility.Data.Actions.Count; j++)
					{
						var pActionRunner = new ActionRunner(m_pAbilityEventData, pAbility.Data.Actions[j], null, false);

						bool bHasConditions = (pActionRunner.ActionData.Conditions != null && pActionRunner.ActionData.Conditions.Count > 0);
						if (!ConditionRunner.Check(m_pAbilityEventData, pActionRunner.ActionData.Conditions, pActionRunner.ActionData.HasOptionalConditions, true))
						{
							actionFailedNB++;
							hasPreviousActionFailed = true;
							continue;
						}
						if (!bHasConditions && !pActionRunner.HasAValidTarget(selector))
						{
							actionFailedNB++;
							hasPreviousActionFailed = true;
							continue;
						}
						bool bChainedAction = pActionRunner.ActionData.TargetType == TargetType.Chain || pActionRunner.ActionData.TargetType == TargetType.ChainController;
						if(bChainedAction && hasPreviousActionFailed)
						{
							actionFailedNB++;
							hasPreviousActionFailed = true;
						} 
						else 
						{
							hasPreviousActionFailed = false;
						}
					}
					// The actions fail only when every one of them failed; a single passing action
					// is enough.
					bool bActionFail = actionFailedNB >= pAbility.Data.Actions.Count;
					if (bCondFail || bActionFail)
					{
						conditionFailCount++;
						if (pAbility.Data.LinkedToOtherAbilities)
						{
							return false;
						}
					}

				}

			}
			// Returns false only when at least one ability was counted and all counted abilities
			// failed.
			if (validAbilityCount == conditionFailCount && conditionFailCount > 0)
				return false;
			return true;
		}

		public bool HasValidEffect()
		{
			// Returns true with no checks.
			return true;
		}

		/// <summary>
		/// Resolution pass. It skips groups and runners that did not reach Success in DoBegin, and
		/// runs each key's groups by execution type. After each key, per-ability effects are
		/// cleaned up when any were added.
		/// </summary>
		public IEnumerator DoResolve(LoopPreventionSystem pLoopPreventionSystem = null)
		{
			if ((null != m_pAbilityEventData.SourceCard) && m_pAbilityEventData.SourceCard.IsDisabled)
				yield break;
			
			foreach (KeyValuePair<System.Object, List<ActionGroup>> entry in _actionGroupsBySource)
			{
				List<ActionGroup> lActionGroups = entry.Value;

				// For static abilities, any permanent effect this source and action placed on an
				// effect controller that is no longer among the runner's targets is removed first.
				// Only controllers still targeted keep the effect.
				if (Type == TriggerType.Static)
				{
					List<EffectController> lEffectControllers = EffectController.GetAllEffectControllers();

					for (int i = 0; i < lActionGroups.Count; i++)
					{
						ActionGroup pActionGroup = lActionGroups[i];
						if (pActionGroup.GroupStatus != SelectionStatus.Success)
							continue;

						for (int j = 0; j < pActionGroup.ActionRunners.Count; j++)
						{
							ActionRunner pActionRunner = pActionGroup.ActionRunners[j];
							if (pActionRunner.SelectionStatus != SelectionStatus.Success)
								continue;

							List<EffectController> lTargetEffectControllers = pActionRunner.TargetGroup.GetEffectControllers();

							for (int a = 0; a < lEffectControllers.Count; a++)
							{
								IEffect pEffect = lEffectControllers[a].GetPermanentCardEffect(pActionRunner.AbilityEventData.SourceCard, pActionRunner.ActionData);
								if (pEffect != null)
								{
									int index = lTargetEffectControllers.IndexOf(lEffectControllers[a]);
									if (index == -1)
									{
										CoreTask task = CoreTask.Wrap(lEffectControllers[a].RemoveEffect(pEffect, false, false, null));
										if (task.Prime() == true)
											yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(task);
									}
								}
							}
						}
					}
				}
				// Both flags span all groups of this key, so the combat log records this trigger
				// at most once per key.
				bool hasLogged = false;
				bool bResetNextGroup = false;
				for (int i = 0; i < lActionGroups.Count; i++)
				{
					// TargetGroupResult is cleared at the start of each group, so a ChainResult
					// only sees results produced within its own group.
					AbilityEventData.TargetGroupResult.Clear();

					ActionGroup pActionGroup = lActionGroups[i];
					if (pActionGroup.GroupStatus != SelectionStatus.Success)
						continue;

					switch (pActionGroup.ExecutionType)
					{
						case ActionExecutionType.Sequence:
						case ActionExecutionType.ForceSequence:
						case ActionExecutionType.SequenceStopsOnSucess:
							{
								for (int j = 0; j < pActionGroup.ActionRunners.Count; j++)
								{
									ActionRunner pActionRunner = pActionGroup.ActionRunners[j];

									bool bSuccess = pActionRunner.SelectionStatus == SelectionStatus.Success;
									bool bCountdownOver = false;
									if (pLoopPreventionSystem != null)
									{
										var pTask = pLoopPreventionSystem.CheckInterrupt();
										pTask.MoveNext();
										if (pTask.Current == null)
											yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(pTask);
										bCountdownOver = (bool)pTask.Current;
									}

									// A runner that did not succeed in selection, or any runner
									// after the loop countdown ends, is skipped; the loop still
									// checks the remaining runners.
									if (!bSuccess || bCountdownOver)
										continue;

									// After a ChainResult has resolved, the next non-Chain runner
									// first clears TargetGroupResult so earlier results do not mix
									// with its own. Chain runners keep the shared result.
									if (bResetNextGroup && pActionRunner.ActionData.TargetType != TargetType.Chain)
                                    {
										AbilityEventData.TargetGroupResult.Clear();
										bResetNextGroup = false;
									}

									CoreTask task = CoreTask.Wrap(pActionRunner.DoResolve());
									if (task.Prime() == true)
										yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(task);

									// Takes the resolved runner's status, so Canceled and Error
									// reflect the most recent sequential resolution.
									m_eSelectionStatus = pActionRunner.SelectionStatus;

									// The trigger is logged once, on the first successful runner,
									// for non-static triggers with a source card. It is not logged
									// when the event is that card's own cast trigger. Saga cards
									// are logged only for OnChapterRead.
									if (!hasLogged)
                                    {
										if (Type != TriggerType.Static && null != m_pAbilityEventData.SourceCard)
										{
											if (!m_pAbilityEventData.CastCardTrigger || m_pAbilityEventData.SourceCard != m_pAbilityEventData.TriggerCard)
											{
												if (m_eSelectionStatus == SelectionStatus.Success)
												{
													hasLogged = true;
													if (!m_pAbilityEventData.SourceCard.ContainsAnySubType(new List<CardSubType>() { CardSubType.Saga }, false) || Type == TriggerType.OnChapterRead)
													{
														CombatLog.Instance.LogTrigger(m_pAbilityEventData.SourceCard);
													}
												}
											}
										}
									}

									// This execution type ends the group at its first successful
									// resolution; later runners do not run.
									if (pActionGroup.ExecutionType == ActionExecutionType.SequenceStopsOnSucess && pActionRunner.SelectionStatus == SelectionStatus.Success)
										break;

									if(pActionRunner.ActionData.TargetType == TargetType.ChainResult)
                                    {
										bResetNextGroup = true;
                                    }
								}
							}
							break;

						case ActionExecutionType.Parallel:
						case ActionExecutionType.ForceParallel:
							{
								// Parallel runners are all queued on a CoreTaskGroup and awaited
								// together after the loop. The loop-prevention check still runs
								// before each runner is queued.
								var taskGroup = new CoreTaskGroup();
								for (int j = 0; j < pActionGroup.ActionRunners.Count; j++)
								{
									ActionRunner pActionRunner = pActionGroup.ActionRunners[j];

									bool bCountdownOver = false;
									if (pLoopPreventionSystem != null)
									{
										var pTask = pLoopPreventionSystem.CheckInterrupt();
										pTask.MoveNext();
										if (pTask.Current == null)
											yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(pTask);
										bCountdownOver = (bool)pTask.Current;
									}

									if (pActionRunner.SelectionStatus != SelectionStatus.Success || bCountdownOver)
										continue;

									if (bResetNextGroup && pActionRunner.ActionData.TargetType != TargetType.Chain)
									{
										AbilityEventData.TargetGroupResult.Clear();
										bResetNextGroup = false;
									}
									taskGroup.AddTask(pActionRunner.DoResolve());
                                    // The runner has not resolved yet, so logging here relies on
                                    // its selection status, and m_eSelectionStatus is not updated
                                    // in this branch.
                                    if (!hasLogged)
                                    {
                                        if (Type != TriggerType.Static && null != m_pAbilityEventData.SourceCard)
                                        {
                                            if (!m_pAbilityEventData.CastCardTrigger || m_pAbilityEventData.SourceCard != m_pAbilityEventData.TriggerCard)
                                            {
                                                if (pActionRunner.SelectionStatus == SelectionStatus.Success)
                                                {
                                                    hasLogged = true;
                                                    if (!m_pAbilityEventData.SourceCard.ContainsAnySubType(new List<CardSubType>() { CardSubType.Saga }, false) || Type == TriggerType.OnChapterRead)
                                                    {
                                                        CombatLog.Instance.LogTrigger(m_pAbilityEventData.SourceCard);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // In this branch, a ChainResult sets the reset flag to false
                                    // rather than true.
                                    if (pActionRunner.ActionData.TargetType == TargetType.ChainResult)
                                    {
                                        bResetNextGroup = false;
                                    }
                                }
								CoreTask task = CoreTask.Wrap(taskGroup.Wait());
								if (task.Prime() == true)
									yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(task);
							}
							break;
					}
				}

				// Ability-scoped effects added during this key are removed through the source
				// controller's cleanup before the next key.
				if (EffectController.HasAbilityEffectsAdded())
				{
					CoreTask task = CoreTask.Wrap(DoDestroyOnlyThisAbilityEffects(m_pAbilityEventData.SourceController));
					if (task.Prime() == true)
						yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(task);
				}
			}
		}

		/// <summary>
		/// Runs each effect controller's own DoDestroyOnlyThisAbilityEffects, one after another,
		/// for the source controller. It then refreshes that controller's battlefield view once.
		/// </summary>
		private IEnumerator DoDestroyOnlyThisAbilityEffects(PlayerController sourceController)
		{
			List<EffectController> lEffectControllers = EffectController.GetAllEffectControllers();
			for(int i=0; i < lEffectControllers.Count; i++)
			{
				CoreTask task = CoreTask.Wrap(lEffectControllers[i].DoDestroyOnlyThisAbilityEffects(sourceController, false));
				if (task.Prime() == true)
					yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(task);
			}
			sourceController.BattlefieldController.UpdateView(false);
		}

		/// <summary>
		/// Destroys global permanent effects for every action of each ability that matches this
		/// runner's trigger type and source type. A null trigger type matches nothing here, unlike
		/// in DoBegin. A null card with no list, or an empty list, does nothing.
		/// </summary>
		public IEnumerator DoRemoveStaticAbilities(Card pCard, List<Ability> abilities = null)
		{
			if ((null == abilities) && ((null != pCard)))
				abilities = new List<Ability>(pCard.GetComponents<Ability>());

			if ((null == abilities) || (abilities.Count <= 0))
				yield break;

			for (int i = 0; i < abilities.Count; i++)
			{
				Ability pAbility = abilities[i];
				if (((m_eTriggerType != null) && ((pAbility.Data.TriggerType == m_eTriggerType.Value) && (pAbility.Data.SourceType == m_eSourceType))))
				{
					for(int j=0; j < pAbility.Data.Actions.Count; j++)
						EffectController.DestroyPermanentEffectsGlobal(pCard, pAbility.Data.Actions[j]);
				}
			}
		}
	}
}
