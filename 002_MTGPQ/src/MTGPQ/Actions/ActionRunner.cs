using System;
using System.Collections;
using System.Collections.Generic;
using Lorrorio.Localization;
using MTGPQ.Abilities;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.Selectors;
using MTGPQ.UI;
using MTGPQ.Utilities;
using Lorrorio.Core;
using UnityEngine;

namespace MTGPQ.Actions
{
	public class ActionRunner
	{
		/// <summary>
		/// Maps each ActionType to a single ActionBase instance, built once in the static
		/// constructor. That one instance is shared by every ActionRunner that resolves that type.
		/// </summary>
		private static Dictionary<ActionType, ActionBase> _actionResolvers;
		
		private AbilityEventData _abilityEventData;
		private Ability m_pAbilitySource = null;
		private ActionData _actionData;
		private TargetGroup _targetGroup;
		/// <summary>
		/// Runner whose TargetGroup is used in place of this one's while _targetGroup is null; it
		/// is set by SetChainTargetGroup.
		/// </summary>
		private ActionRunner m_pActionRunnerTarget;
		private bool _optional;
		private SelectionStatus _selectionStatus;

		/// <summary>
		/// Fills the resolver table once, before ActionRunner is first used. It scans every type in
		/// the assembly loaded under that name and keeps those deriving from ActionBase that carry
		/// an ActionResolverAttribute.
		/// </summary>
		static ActionRunner()
		{
			_actionResolvers = new Dictionary<ActionType, ActionBase>();

			System.Reflection.Assembly gameAssembly = System.Reflection.Assembly.Load("Assembly-CSharp");
			Type[] types = gameAssembly.GetTypes();
			for (int i = 0, n = types.Length; i < n; ++i)
			{
				Type type = types[i];
				// IsSubclassOf is false for ActionBase itself but true for indirect subclasses, so
				// only derived resolvers are registered.
				if (type.IsSubclassOf(typeof(ActionBase)))
				{
					object[] attributes = type.GetCustomAttributes(true);
					for (int j = 0, m = attributes.Length; j < m; ++j)
					{
						object attribute = attributes[j];
						if (attribute is ActionResolverAttribute)
						{
							ActionResolverAttribute actionResolver = attribute as ActionResolverAttribute;
							// When two classes claim the same ActionType, the one met first in
							// GetTypes order is kept and later ones are ignored.
							if (!_actionResolvers.ContainsKey(actionResolver.type))
							{
								// Activator.CreateInstance needs a parameterless constructor on
								// the resolver class.
								_actionResolvers.Add(actionResolver.type, Activator.CreateInstance(type) as ActionBase);
							}
						}
					}
				}
			}
		}

		public ActionRunner()
		{
			// Nothing to do
		}

		/// <summary>
		/// A null targetGroup is replaced by a new empty group, so this runner starts with its own
		/// group rather than a chained one.
		/// </summary>
		public ActionRunner(AbilityEventData abilityEventData, ActionData actionData, TargetGroup targetGroup = null, bool optional = false)
		{
			_abilityEventData = abilityEventData;
			_actionData = actionData;
			_optional = optional;
			_targetGroup = (targetGroup != null) ? targetGroup : new TargetGroup();
		}

		public AbilityEventData AbilityEventData
		{
			get { return _abilityEventData; }
			set { _abilityEventData = value; }
		}

		public Ability AbilitySource
		{
			get { return m_pAbilitySource; }
			set { m_pAbilitySource = value; }
		}

		public ActionData ActionData
		{
			get { return _actionData; }
		}

		/// <summary>
		/// While chained (_targetGroup null), this reads through to the other runner's TargetGroup,
		/// following further links if that runner is chained too. Targets added in DoBegin
		/// therefore land in the shared group. Setting a group makes this runner stop following the
		/// chain.
		/// </summary>
		public TargetGroup TargetGroup
		{
			get 
			{ 
				if (_targetGroup == null)
					return m_pActionRunnerTarget.TargetGroup;
				else
					return _targetGroup;
			}

			set { _targetGroup = value; }
		}

		public SelectionStatus SelectionStatus
		{
			get { return _selectionStatus; }
			set { _selectionStatus = value; }
		}

		/// <summary>
		/// The action counts as optional when it was constructed optional or when it has at least
		/// one condition; a null Conditions list counts as none.
		/// </summary>
		public bool Optional
		{
			get 
			{ 
				if (_actionData.Conditions != null)
				{
					return (_optional || (_actionData.Conditions.Count > 0));
				}
				else
				{
					return _optional; 
				}
			}
		}

		/// <summary>
		/// Starts DoResolve after DoBegin finishes, whatever SelectionStatus DoBegin left.
		/// DoResolve repeats only the disabled-source and dead-controller checks itself.
		/// </summary>
		public IEnumerator DoExecute(SelectorBase selector)
		{
			// Defer to the selector choosing the targets
			{
				// Each phase is wrapped in a CoreTask. It is started on the CoroutineHelper
				// singleton and awaited only when Prime returns true.
				CoreTask task = CoreTask.Wrap(DoBegin(selector));
				if (task.Prime())
				{
					yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(task);
				}
			}

			// We also allow actions to in-line resolve as needed, as such we need to kick off resolution of actions not registered with the particular selector as well :(
			{
				CoreTask task = CoreTask.Wrap(DoResolve());
				if (task.Prime())
				{
					yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(task);
				}
			}

			yield break;
		}

		/// <summary>
		/// Sets _selectionStatus to Canceled and stops before any prompt if the source card is
		/// disabled or the source controller's player has no health left. Otherwise it builds the
		/// popup text, shows any required popups, chooses targets according to TargetType, waits
		/// for the selection to finish, and appends the surviving targets to TargetGroup.
		/// </summary>
		public IEnumerator DoBegin(SelectorBase selector)
		{
			if ((null != _abilityEventData.SourceCard) && _abilityEventData.SourceCard.IsDisabled)
			{
				_selectionStatus = SelectionStatus.Canceled;
				yield break;
			}		

			if (_abilityEventData.SourceController != null && _abilityEventData.SourceController!=null)
			{
				Player player = _abilityEventData.SourceController.Player;
				// A player at zero or negative health cancels the action.
				if (player != null && player.Health <= 0)
				{
					_selectionStatus = SelectionStatus.Canceled;
					yield break;
				}
			}
			
			SelectionRequest selection = null;
			// The title defaults to the localized action type. For DoNothing and
			// TriggerCustomAbility it is replaced by the localized ContextString, or by the source
			// card's title when ContextString is empty.
			string title = LocalizationHelper.GetActionTypeLoc(_actionData.ActionType);
			if (_actionData.ActionType == ActionType.DoNothing || _actionData.ActionType == ActionType.TriggerCustomAbility)
			{
				if (string.IsNullOrEmpty(_actionData.ContextString))
				{
					Card cardRef = _abilityEventData.SourceCard;
					if (cardRef != null)
					{
						title = Localization.GetString(cardRef.Data.Title);
					}
				}
				else
				{
					title = Localization.GetString(_actionData.ContextString);
				}
			}

			string description = string.Empty;
			string planeswalkerAbilityTitle = string.Empty;
			// The description comes from the source card. For an OnMutation ability with an
			// OriginalCard, that original card is described instead. Without a source card, the
			// planeswalker ability data supplies both title and description. The description is
			// "(null)" when that data has no DescriptionKey, and empty when neither source exists.
			if (_abilityEventData.SourceCard != null)
			{
				Card cardToDescribe = null;
				
				if (AbilitySource != null && AbilitySource.Data.TriggerType == TriggerType.OnMutation)
				{
					if (AbilitySource.OriginalCard != null)
					{
						cardToDescribe = AbilitySource.OriginalCard;
					}
				}
				
				if (cardToDescribe == null)
				{
					cardToDescribe = _abilityEventData.SourceCard;
				}
				description = DescriptionGenerator.GetPopupCardDescription(cardToDescribe);
			}
			else if(_abilityEventData.SourcePlaneswalkerAbilityData != null)
			{
				if(_abilityEventData.SourcePlaneswalkerAbilityData.DescriptionKey != null)
				{
					planeswalkerAbilityTitle = DescriptionGenerator.GetAbilityTitleLocalized(_abilityEventData.SourcePlaneswalkerAbilityData);
					description = DescriptionGenerator.GetAbilityDescLocalized(_abilityEventData.SourcePlaneswalkerAbilityData);
				}
				else
					description = "(null)";
			}

			// CardDescriptionStringPattern keeps only chosen lines of the description. For
			// "A\nB\nC" with indexes [0, 2], the result is "A\nC\n". Indexes past the last line
			// are skipped, and if no index matches, the full description is kept.
			string[] splitedDescription = description.Split('\n');
			string newDescription = string.Empty;
			
			if (!string.IsNullOrEmpty(_actionData.CardDescriptionStringPattern))
			{
				List<int> indexes = GameUtility.DescriptionIndexPatternToIntList(_actionData.CardDescriptionStringPattern);
				int index;
				for (int i = 0; i < indexes.Count; i++)
				{
					index = indexes[i];
					
					if (splitedDescription.Length > index)
					{
						newDescription += splitedDescription[index] + '\n';
					}
					
				}
				if (!string.IsNullOrEmpty(newDescription))
				{
					description = newDescription;
				}
			}
			
			// Was configured to show a cast confirmation popup
			if ((_actionData.ShowCastConfirmationPopup && ((null == _abilityEventData.SourceCard) || _abilityEventData.SourceCard.IsSpell)) || 
		    // Or it's a user input selector with PiO/PM and it's not playing an ability, that comes from a library
		    ((selector is UserInputSelector || selector is RecordPlayerInputSelector) && (_actionData.TargetType == TargetType.PickOne || _actionData.TargetType == TargetType.PickMultiple) && _actionData.TargetFilter.LocationType == LocationType.Library) ||
		    (_actionData.ActionType == ActionType.DoNothing && _actionData.ShowCastConfirmationPopup) ||
		    (_abilityEventData.TriggerRequiresPrompt))
			{
				// The popup block runs when any of four conditions holds: a cast confirmation is
				// configured for a spell or a cardless source; a user or recorded input selector
				// picks from the library; a DoNothing action asks for confirmation; or the trigger
				// requires a prompt. For DoNothing with a confirmation popup, the battlefield view
				// is refreshed first.
				if (_actionData.ActionType == ActionType.DoNothing && _actionData.ShowCastConfirmationPopup)
				{
					_abilityEventData.SourceController.BattlefieldController.UpdateView(false);
				}
				selection = new SelectionRequest ();

				CoreTask task = CoreTask.Wrap (selector.DoShowConfirmationPopup (selection, title, description, planeswalkerAbilityTitle, _abilityEventData.SourceCard, _abilityEventData.SourceController, _actionData));

				if (task.Prime ()) {
					yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine (task);
				}
				// Canceling the confirmation aborts the whole action with status Canceled, before
				// any targets are chosen.
				if (selection.Status == SelectionStatus.Canceled)
				{
					Debug.LogWarning("[ActionRunner] Aborted; selection request was canceled.");
					
					_selectionStatus = selection.Status;
					
					yield break;
				}
				// After a confirmed popup, the prompt flag on the shared event data is cleared, so
				// later runners for the same event do not ask again.
				_abilityEventData.TriggerRequiresPrompt = false;
			}
			bool bShowOptionPopup = false;
			// A SelectOption action always shows the option popup, even if the confirmation popup
			// above was already shown.
			if (_actionData.ActionType == ActionType.SelectOption)
			{
				bShowOptionPopup = true;
			}
			if (bShowOptionPopup)
			{
				selection = new SelectionRequest();

				Card pCard = _abilityEventData.SourceCard;
				// The popup shows the source card only when it is a creature; otherwise it shows
				// the trigger card.
				if (pCard == null || !pCard.IsCreature)
				{
					pCard = _abilityEventData.TriggerCard;
				}
				CoreTask task = CoreTask.Wrap(selector.DoShowConfirmationPopup(selection, title, description, planeswalkerAbilityTitle, pCard, _abilityEventData.SourceController, _actionData));
				if (task.Prime())
				{
					yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(task);
				}
				// The popup result is stored in the event data as an option number: canceled
				// becomes 1, and any other result becomes 2.
				if (selection.Status == SelectionStatus.Canceled)
				{
					_abilityEventData.SelectedOption = 1;
				}
				else
				{
					_abilityEventData.SelectedOption = 2;
				}
			}
			// The selector receives the event data before any target-selection call below.
			selector.SetAbilityEventData(_abilityEventData);
			
			// Fixed target types build an already-successful request at once, while the others ask
			// the selector. A TargetType with no case here leaves selection null, so no targets
			// are added and _selectionStatus keeps its previous value.
			switch(_actionData.TargetType)
			{
			case TargetType.AbilityCard:
				{
					// A creature or support source adds its component if present, and a spell
					// source adds the card. Any other source card gives an empty successful
					// request. SourceCard must be non-null here.
					selection = new SelectionRequest();
					
					if (_abilityEventData.SourceCard.IsCreature)
					{
						Creature creature = _abilityEventData.SourceCard.GetComponent<Creature>();
						if (null != creature)
						{
							selection.Creatures.Add(creature);
						}
					}
					else if (_abilityEventData.SourceCard.IsSupport)
					{
						Support support = _abilityEventData.SourceCard.GetComponent<Support>();
						if (null != support)
						{
							selection.Supports.Add(support);
						}
					}
					else if (_abilityEventData.SourceCard.IsSpell)
					{
						selection.Cards.Add(_abilityEventData.SourceCard);
					}
					selection.Status = SelectionStatus.Success;
				}
				break;
			case TargetType.AbilityController:
				{
					selection = new SelectionRequest();
					
					selection.Players.Add(_abilityEventData.SourceController);
					selection.Status = SelectionStatus.Success;
				}
				break;
			case TargetType.Opponent:
				{
					selection = new SelectionRequest();
					
					// The opponent is the controller returned as next after the source
					// controller's player id.
					selection.Players.Add(GameController.Instance.GetNextPlayerController(_abilityEventData.SourceController.Player.Id));
					selection.Status = SelectionStatus.Success;
				}
				break;
			case TargetType.TriggerCard:
				{
					selection = new SelectionRequest();
					
					if (_abilityEventData.TriggerCard.IsCreature)
					{
						Creature creature = _abilityEventData.TriggerCard.GetComponent<Creature>();
						if (null != creature)
						{
							selection.Creatures.Add(creature);
						}
					}
					else if (_abilityEventData.TriggerCard.IsSupport)
					{
						Support support = _abilityEventData.TriggerCard.GetComponent<Support>();
						if (null != support)
						{
							selection.Supports.Add(support);
						}
					}
					else if (_abilityEventData.TriggerCard.IsSpell)
					{
						selection.Cards.Add(_abilityEventData.TriggerCard);
					}
					selection.Status = SelectionStatus.Success;
				}
				break;
			case TargetType.TriggerController:
				{
					selection = new SelectionRequest();
					
					selection.Players.Add(_abilityEventData.TriggerController);
					selection.Status = SelectionStatus.Success;
				}
				break;
			case TargetType.ContextCard:
				{
					selection = new SelectionRequest();

					// A null context card gives an empty successful request. Unlike AbilityCard,
					// spells are never added here.
					if (null != _abilityEventData.ContextCard)
					{
						if (_abilityEventData.ContextCard.IsCreature)
						{
							Creature creature = _abilityEventData.ContextCard.GetComponent<Creature>();
							if (null != creature)
							{
								selection.Creatures.Add(creature);
							}
						}
						else if (_abilityEventData.ContextCard.IsSupport)
						{
							Support support = _abilityEventData.ContextCard.GetComponent<Support>();
							if (null != support)
							{
								selection.Supports.Add(support);
							}
						}
					}

					selection.Status = SelectionStatus.Success;
				}
				break;
			case TargetType.ContextController:
				{
					selection = new SelectionRequest();

					selection.Players.Add(_abilityEventData.ContextController);
					selection.Status = SelectionStatus.Success;
				}
				break;
			case TargetType.Each:
				{
					selection = selector.SelectEach(_actionData.TargetFilter, _abilityEventData.SourceController, _actionData, _abilityEventData.SourceCard, _abilityEventData.CastCardTrigger, _optional, title, description, planeswalkerAbilityTitle);
				}
				break;

			case TargetType.CardShareColorFirstCreature:
				{
					selection = selector.SelectCardShareColorFirstCreature(_actionData.TargetFilter, _abilityEventData.SourceController, _actionData, _abilityEventData.SourceCard, _abilityEventData.CastCardTrigger, _optional, title, description, planeswalkerAbilityTitle);
				}
				break;
			case TargetType.One:
				{			
					// Both last-SelectOne entries are cleared before selecting, so
					// LastSelectOneTarget and SelectOneRest never see a selection from an earlier
					// One action. A cached selection for this ActionData is reused instead of
					// asking again.
					SingletonBehaviour<SelectionCache>.Instance.LastSelectOneTargetSelection = null;
					SingletonBehaviour<SelectionCache>.Instance.LastSelectOneRestSelection = null;
					
					selection = SingletonBehaviour<SelectionCache>.Instance.Get(_actionData);
					if (selection == null)
					{
						int minValue = 1;
						int maxValue = 1;
						int nCount = _actionData.TargetFilter.Count.Value;

						selection = selector.SelectOne(_actionData.TargetFilter, _abilityEventData.SourceController, _abilityEventData.SourceCard, _actionData, _actionData.TargetFilter.ExcludeSelf, minValue, maxValue, nCount, true, title, description, planeswalkerAbilityTitle, true);
					}
					// Direct is set whether the selection came from the cache or from the
					// selector.
					TargetGroup.Direct = true;
				}
				break;
			case TargetType.Another:
				{
					selection = SingletonBehaviour<SelectionCache>.Instance.Get(_actionData);
					if (selection == null)
					{
						int minValue = 1;
						int maxValue = 1;
						int nCount = _actionData.TargetFilter.Count.Value;

						// Unlike One, Another always passes true for excluding the source and
						// leaves the last-SelectOne entries untouched.
						selection = selector.SelectOne(_actionData.TargetFilter, _abilityEventData.SourceController, _abilityEventData.SourceCard, _actionData, true, minValue, maxValue, nCount, true, title, description, planeswalkerAbilityTitle, true);
						
					}
				}
				break;
			case TargetType.Other:
				{
					// Other passes true where Each passes the event's CastCardTrigger.
					selection = selector.SelectEach(_actionData.TargetFilter, _abilityEventData.SourceController, _actionData, _abilityEventData.SourceCard, true, _optional, title, description, planeswalkerAbilityTitle);
				}
				break;
			case TargetType.FirstCount:
				{
					selection = selector.SelectFirstCount(_abilityEventData, _actionData.TargetFilter, _actionData, _abilityEventData.SourceController, _abilityEventData.SourceCard);
				}
				break;
			case TargetType.RandomCount:
				{
					selection = selector.SelectRandomCount(_actionData.TargetFilter, _actionData, _abilityEventData.SourceController, _abilityEventData.SourceCard);
				}
				break;
			case TargetType.LastCount:
				{
					selection = selector.SelectLastCount(_actionData.TargetFilter, _actionData, _abilityEventData.SourceController, _abilityEventData.SourceCard);
				}
				break;
			case TargetType.LastPickOneTarget:
				{
					// The cached selection is copied into a new request, so the ownerless-target
					// filtering below does not change the cached one. If nothing is cached,
					// selection stays null and no targets are added, though Direct is still set.
					SelectionRequest siRequest = SingletonBehaviour<SelectionCache>.Instance.LastPickOneTargetSelection;
					if (siRequest != null)
					{
						selection = new SelectionRequest();
						selection.CopyFrom(siRequest);
						selection.Status = SelectionStatus.Success;
					}

					TargetGroup.Direct = true;
				}
				break;
			case TargetType.LastSelectOneTarget:
				{
					SelectionRequest siRequest = SingletonBehaviour<SelectionCache>.Instance.LastSelectOneTargetSelection;
					if (siRequest != null)
					{
						selection = new SelectionRequest();
						selection.CopyFrom(siRequest);
						selection.Status = SelectionStatus.Success;
					}

					TargetGroup.Direct = true;
				}
				break;
			case TargetType.PickOne:
				{
					// This clears the last PickOne target before a new pick.
					SingletonBehaviour<SelectionCache>.Instance.LastPickOneTargetSelection = null;
					SingletonBehaviour<SelectionCache>.Instance.LastPickOneTargetSelection = null;
					
					selection = SingletonBehaviour<SelectionCache>.Instance.Get(_actionData);
					if (selection == null)
					{
						int minValue = 1;
						int maxValue = 1;
						int nCount = _actionData.TargetFilter.Count.Value;
						
						// nCount = min , nCount include var count.
						if(_actionData.TargetFilter.Count.VariableCountData != null && _actionData.TargetFilter.Count.VariableCountData.VariableCountType != VariableCountType.None)
						{
							nCount = VariableCountUtilities.Count(_actionData.TargetFilter.Count.VariableCountData,_abilityEventData);
						}
						// Just to ensure we have the correct values. Some cards are returning zero.
						else if(_actionData.TargetFilter.VariableCount != ActionVariableCount.None)
						{
							nCount = VariableCountUtilities.Count(_actionData.TargetFilter.VariableCount, _abilityEventData.SourceController, _abilityEventData.SourceCard, _actionData.TargetFilter.VariableCountMultiplier, _actionData.TargetFilter.MultiplierType, _actionData.TargetFilter.ClampVariableData, null, 1, _abilityEventData.SourceCard);
						}
						else
						{
							int value = 1;
							
							if (_actionData.TargetFilter != null && _actionData.TargetFilter.Count != null)
							{
								value = _actionData.TargetFilter.Count.GetValue(_abilityEventData);
							}
							
							nCount = Mathf.Max(1, value);
						}

						selection = selector.SelectPickOne(_actionData.TargetFilter, _abilityEventData.SourceController, _abilityEventData.SourceCard, _actionData, minValue, maxValue, nCount, true, title, description, planeswalkerAbilityTitle);
					}
					TargetGroup.Direct = true;
				}
				break;
			case TargetType.PickMultiple:
				{
					selection = SingletonBehaviour<SelectionCache>.Instance.Get(_actionData);
					if (selection == null)
					{
						// The player may pick between 0 and Count.Value cards from a presented set
						// of 4. If ShouldReplenishLibrary reports true, the library is first
						// topped up with 4 cards matching the filter.
						int minValue = 0;
						int maxValue = _actionData.TargetFilter.Count.Value;
						int nCount = 4;
						
						Player player = _abilityEventData.SourceController.Player;
						if (player.Library.ShouldReplenishLibrary(_actionData.TargetFilter, 4, null, _abilityEventData))
						{
							//Replenish with 4 cards of the relevant types
							player.GenerateLibraryCards(false, _actionData.TargetFilter, 4, null, _abilityEventData);
						}
						selection = selector.SelectPickOne(_actionData.TargetFilter, _abilityEventData.SourceController, _abilityEventData.SourceCard, _actionData, minValue, maxValue, nCount, true, title, description, planeswalkerAbilityTitle);
					}

					TargetGroup.Direct = true;
				}
				break;

			case TargetType.PickOneRest:
				{
					// The cached rest selection is used as-is rather than copied. Marking it
					// Success and the ownerless filtering below therefore change the cached object
					// itself.
					if (SingletonBehaviour<SelectionCache>.Instance.LastPickOneRestSelection != null)
					{
						selection = SingletonBehaviour<SelectionCache>.Instance.LastPickOneRestSelection;
						selection.Status = SelectionStatus.Success;	
					}
					TargetGroup.Direct = true;
				}
				break;

			case TargetType.SelectOneRest:
				{
					if (SingletonBehaviour<SelectionCache>.Instance.LastSelectOneRestSelection != null)
					{
						selection = SingletonBehaviour<SelectionCache>.Instance.LastSelectOneRestSelection;
						selection.Status = SelectionStatus.Success;
					}
					TargetGroup.Direct = true;
				}
				break;

			case TargetType.PreviousAbilityTargets:
				{
					// The previous ability's targets are copied from the event's target group.
					// When that group is null, selection stays null and nothing is added.
					if (_abilityEventData.TargetGroup != null)
					{
						selection = new SelectionRequest();
						selection.Creatures.AddRange(_abilityEventData.TargetGroup.Creatures);
						selection.Cards.AddRange(_abilityEventData.TargetGroup.Cards);
						selection.Supports.AddRange(_abilityEventData.TargetGroup.Supports);
						selection.Players.AddRange(_abilityEventData.TargetGroup.Players);
						selection.Status = SelectionStatus.Success;
					}
				}
				break;
			case TargetType.Gems:
				{
					// Planeswalker gem targets go through the selector. Any other filter gives an
					// empty successful request.
					if (_actionData.TargetFilter.CardTypeFilter != null &&
 						_actionData.TargetFilter.CardTypeFilter.CardTypes != null &&
						_actionData.TargetFilter.CardTypeFilter.CardTypes.Contains(CardType.Planeswalker))
					{
						selection = selector.SelectPlaneswalkers(_actionData.TargetFilter, _abilityEventData.SourceController);
					}
					else
					{
						selection = new SelectionRequest();
						selection.Status = SelectionStatus.Success;
					}
				}
				break;
			case TargetType.CardOwnerController:
				{
					selection = new SelectionRequest();
					// This uses the source card's owner, falling back to the source controller
					// when there is no source card.
					if (_abilityEventData.SourceCard != null)
					{
						selection.Players.Add(_abilityEventData.SourceCard.Owner);
					}
					else
					{
						selection.Players.Add(_abilityEventData.SourceController);
					}
					selection.Status = SelectionStatus.Success;
				}
				break;
			case TargetType.TurnController:
				{
					selection = new SelectionRequest();
					selection.Players.Add(GameController.Instance.GetCurrentPlayerController());
					selection.Status = SelectionStatus.Success;
				}
				break;
			}
			
			if (null != selection)
			{
				// The selector may finish the request later, for example through UI input, so this
				// polls once per frame until it is no longer active.
				while (selection.IsActive)
				{
					yield return null;
				}
				
				// The status is copied before the cancel check, so a caller sees Canceled after an
				// aborted selection.
				_selectionStatus = selection.Status;
				
				if (selection.Status == SelectionStatus.Canceled)
				{
					Debug.LogWarning("[ActionRunner] Aborted; selection request was canceled.");
					
					yield break;
				}

				// Only successful One/Another selections are cached, keyed by ActionData.
				// DoResolve removes that entry again.
				if (_actionData.TargetType == TargetType.One || _actionData.TargetType == TargetType.Another)
				{
					if (selection.Status == SelectionStatus.Success)
					{
						SingletonBehaviour<SelectionCache>.Instance.Add(_actionData, selection);
				}
				}

				// Some things will no longer have owners (if something else exiled them in response), and so we have to guard against that.
				selection.Creatures.RemoveAll((Creature creature) => creature.Card.Owner == null);
				selection.Supports.RemoveAll((Support support) => support.Card.Owner == null);
				selection.Cards.RemoveAll((Card card) => card.Owner == null);

				// Targets are appended, not replaced. A group shared through chaining or passed
				// into the constructor accumulates targets from every runner that fills it.
				TargetGroup.Players	.AddRange(selection.Players);
				TargetGroup.Creatures.AddRange(selection.Creatures);
				TargetGroup.Supports .AddRange(selection.Supports);
				TargetGroup.Cards	.AddRange(selection.Cards);
				
				
			}
			
			yield break;
		}
		
		/// <summary>
		/// Fixed target types always report true. Count-based types ask EvaluateEach, passing true
		/// as the first flag. One and LastSelectOneTarget pass true as the second flag. Types with
		/// no case here, such as SelectOneRest, CardShareColorFirstCreature and LastCount's
		/// siblings not listed, report false.
		/// </summary>
		public bool HasAValidTarget(SelectorBase selector)
		{
			switch(_actionData.TargetType)
			{
			case TargetType.AbilityCard:
			case TargetType.TriggerCard:
			case TargetType.Other:
			case TargetType.Another:
			case TargetType.Chain:
			case TargetType.AbilityController:
			case TargetType.TriggerController:
			case TargetType.ContextCard:
			case TargetType.ContextController:
			case TargetType.ChainController:
			case TargetType.PreviousAbilityTargets:
			case TargetType.Gems:
			case TargetType.PickOneRest:
			case TargetType.Opponent:
			case TargetType.CardOwnerController:
			case TargetType.TurnController:
				{
					return true;
				}
			case TargetType.Each:
			case TargetType.FirstCount:
			case TargetType.LastCount:
			case TargetType.RandomCount:
				{
					//Only include cards that are in the battlefield
					return selector.EvaluateEach(_actionData.TargetFilter, _actionData, _abilityEventData.SourceController, true, false);
				}
			case TargetType.One:
			case TargetType.LastSelectOneTarget:
				{
					return selector.EvaluateEach(_actionData.TargetFilter, _actionData, _abilityEventData.SourceController, false, true);
				}
			case TargetType.PickOne:
			case TargetType.PickMultiple:
			case TargetType.LastPickOneTarget:
				{
					// Battlefield picks use EvaluateEach, while graveyard, library and hand picks
					// use EvaluatePickOne. Any other location reports false.
					if (_actionData.TargetFilter.LocationType == LocationType.Battlefield)
					{
						return selector.EvaluateEach(_actionData.TargetFilter, _actionData, _abilityEventData.SourceController, false, true);
					}
					else if (_actionData.TargetFilter.LocationType == LocationType.Graveyard ||
					         _actionData.TargetFilter.LocationType == LocationType.Library ||
					         _actionData.TargetFilter.LocationType == LocationType.Hand)
					{
						return selector.EvaluatePickOne(_actionData.TargetFilter, _abilityEventData.SourceController);
					}
					return false;
				}


			}
			return false;	
		}

		/// <summary>
		/// Repeats DoBegin's early checks, but a disabled source returns here without touching
		/// _selectionStatus. It then clears the cached selection for this ActionData, finds the
		/// registered resolver, drops null targets, and runs the resolver on TargetGroup.
		/// </summary>
		public IEnumerator DoResolve()
		{
			if ((null != _abilityEventData.SourceCard) && _abilityEventData.SourceCard.IsDisabled)
			{
				yield break;
			}
			

			if (_abilityEventData.SourceController != null && _abilityEventData.SourceController!=null)
			{
				Player player = _abilityEventData.SourceController.Player;
				if (player != null && player.Health <= 0)
				{
					_selectionStatus = SelectionStatus.Canceled;
					yield break;
				}
			}

			// Removing the cache entry means a later run of the same ActionData asks for its
			// target again instead of reusing this one.
			SingletonBehaviour<SelectionCache>.Instance.Remove(_actionData);

			ActionBase action = null;
			// With no resolver registered for the ActionType, an error is logged and
			// _selectionStatus keeps whatever DoBegin set.
			if (!_actionResolvers.TryGetValue(_actionData.ActionType, out action))
			{
				Debug.LogError(string.Format("[ActionRunner] Unable to resolve type '{0}', No implementation was found.", _actionData.ActionType));
				yield break;
			}
			
			ValidateTargetGroup();
			// A fresh context is created for each resolve. The resolver reports a cancel through
			// it, and any other ending is recorded as Success.
			ActionContext context = new ActionContext();

			CoreTask task = CoreTask.Wrap(action.DoResolve(_abilityEventData, _actionData, TargetGroup, context));
			if (task.Prime())
			{
				yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(task);
			}

			if (context.Canceled)
				_selectionStatus = SelectionStatus.Canceled;
			else _selectionStatus = SelectionStatus.Success;
		}

		/// <summary>
		/// Removes null entries from the Creatures and Cards lists of TargetGroup, which may be a
		/// chained group. Because these are Unity objects, destroyed ones also compare equal to
		/// null. Supports and Players are not checked.
		/// </summary>
		private void ValidateTargetGroup()
		{
			// this fixed an inexplicable exception where creatures in the target group were returning "=null" in the particular test case:
			// "Ring Them For Aid" cast, "Return to Evening Swamp..." clash, "Return all..." depending on opponent choice, 
			// targets in each case created on battlefield and then "ring them for aid" cast.
	
			for (int i = 0; i < TargetGroup.Creatures.Count; i++)
			{
				if (TargetGroup.Creatures[i] == null)
				{
					TargetGroup.Creatures.RemoveAt(i);
					// Stepping back after RemoveAt re-checks the element that shifted into slot i.
					// For [a, null, null, b], both nulls at index 1 are removed in turn, leaving
					// [a, b].
					i--;
				}
			}
			
			for (int i = 0; i < TargetGroup.Cards.Count; i++)
			{
				if (TargetGroup.Cards[i] == null)
				{
					TargetGroup.Cards.RemoveAt(i);
					i--;
				}
			}
		}

		/// <summary>
		/// Drops this runner's own group, including any targets already in it, and follows the
		/// given runner's TargetGroup from now on.
		/// </summary>
		public void SetChainTargetGroup(ActionRunner pActionTargetGroup)
		{
			m_pActionRunnerTarget = pActionTargetGroup;
			_targetGroup = null;
		}
	}
}
