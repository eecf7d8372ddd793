using System.Collections;
using System.Collections.Generic;
using Lorrorio.Unity.Flow;
using UnityEngine;

namespace Lorrorio.Unity.PresentationManager
{
	/// <summary>
	/// A tree of states (the host's child objects, by name) and the path of those active in it.
	/// A target's path is read from the active leaf: ".." goes to the parent, "Name" to a child,
	/// "~Name" to a child entered again even when it is active. States left run Exit, states entered
	/// run Cache (once), then Preload and Resolve side by side; the leaf gains or loses focus; then the leaf's CheckTransition
	/// runs each frame until it returns a target. The run ends when a target leads above the top states.
	/// Each step runs as a coroutine of the host: a step that throws ends there, and the presentation goes on.
	/// </summary>
	public class Presentation
	{
		private readonly PresentationHostComponent _host;
		private readonly Transform _root;
		private readonly string _statesGuid = System.Guid.NewGuid().ToString();
		private readonly List<PresentationStateImplementation> _active = new List<PresentationStateImplementation>();
		private readonly HashSet<PresentationStateImplementation> _cached = new HashSet<PresentationStateImplementation>();
		private Dictionary<string, object> _parameters = new Dictionary<string, object>();

		public Presentation(PresentationHostComponent host)
		{
			_host = host;
			_root = host.transform;
		}

		public string StatesGuid { get { return _statesGuid; } }

		public Target ActiveTarget { get; private set; }

		public string ActiveTargetName { get { return ActiveTarget != null ? ActiveTarget.Name : null; } }

		public string GetCurrentStateName()
		{
			return _active.Count > 0 ? _active[_active.Count - 1].name : null;
		}

		public bool HasParameter(string name)
		{
			return _parameters.ContainsKey(name);
		}

		public T GetParameter<T>(string name, T defaultValue = default(T))
		{
			object value;
			return _parameters.TryGetValue(name, out value) && value is T ? (T)value : defaultValue;
		}

		public IEnumerator<Target> Run(string[] path, Dictionary<string, object> parameters)
		{
			return new RunEnumerator(this, RunRoutine(path, parameters));
		}

		private IEnumerator RunRoutine(string[] path, Dictionary<string, object> parameters)
		{
			_parameters = parameters ?? new Dictionary<string, object>();
			Target target = new RelativeTarget().SetPath(true, _statesGuid, path);
			while (target != null)
			{
				ActiveTarget = target;
				Target next = null;
				yield return MoveTo(target, t => next = t);
				if (_active.Count == 0)
				{
					break;
				}
				while (next == null)
				{
					IEnumerator<FlowExecutionStatus> check = _active[_active.Count - 1].GetStep(PresentationStep.CheckTransition);
					yield return check != null ? StartStep(check, t => next = t) : null;
				}
				target = next;
			}
		}

		/// <summary>
		/// Runs as a coroutine (its untyped Current hands the engine what to wait for); its typed Current is the presentation's active target
		/// </summary>
		private class RunEnumerator : IEnumerator<Target>
		{
			private readonly Presentation _presentation;
			private readonly IEnumerator _routine;

			public RunEnumerator(Presentation presentation, IEnumerator routine)
			{
				_presentation = presentation;
				_routine = routine;
			}

			public Target Current { get { return _presentation.ActiveTarget; } }

			object IEnumerator.Current { get { return _routine.Current; } }

			public bool MoveNext()
			{
				return _routine.MoveNext();
			}

			public void Reset()
			{
				_routine.Reset();
			}

			public void Dispose()
			{
			}
		}

		private IEnumerator MoveTo(Target target, System.Action<Target> onReturn)
		{
			List<string> names = new List<string>();
			List<bool> forced = new List<bool>();
			if (!target.IsAbsolute)
			{
				foreach (PresentationStateImplementation state in _active)
				{
					names.Add(state.name);
					forced.Add(false);
				}
			}
			foreach (string element in target.Path)
			{
				if (element == "..")
				{
					if (names.Count > 0)
					{
						names.RemoveAt(names.Count - 1);
						forced.RemoveAt(forced.Count - 1);
					}
				}
				else
				{
					names.Add(element.TrimStart('~'));
					forced.Add(element.StartsWith("~"));
				}
			}

			int common = 0;
			while (common < _active.Count && common < names.Count && !forced[common] && _active[common].name == names[common])
			{
				common++;
			}

			PresentationStateImplementation oldLeaf = _active.Count > 0 ? _active[_active.Count - 1] : null;
			PresentationTransitionImplementation transition = null;
			if (names.Count > common)
			{
				Transform last = FindState(names);
				transition = last != null ? last.GetComponent<PresentationTransitionImplementation>() : null;
			}
			yield return RunTransitionStep(transition, PresentationTransitionStep.Init);

			for (int i = _active.Count - 1; i >= common; i--)
			{
				yield return StartStep(_active[i].GetStep(PresentationStep.Exit), onReturn);
				_active.RemoveAt(i);
			}
			if (oldLeaf != null && _active.Count > 0 && _active[_active.Count - 1] == oldLeaf && names.Count > common)
			{
				yield return StartStep(oldLeaf.GetStep(PresentationStep.LoseFocus), onReturn);
			}

			Transform parent = common > 0 ? _active[common - 1].transform : _root;
			for (int i = common; i < names.Count; i++)
			{
				Transform child = parent.Find(names[i]);
				PresentationStateImplementation state = child != null ? child.GetComponent<PresentationStateImplementation>() : null;
				if (state == null)
				{
					Debug.LogError("[Presentation] no state \"" + names[i] + "\" under \"" + parent.name + "\"");
					yield break;
				}
				state.Presentation = this;
				_active.Add(state);
				if (_cached.Add(state))
				{
					yield return StartStep(state.GetStep(PresentationStep.Cache), onReturn);
				}
				// Preload and Resolve run side by side: a state's Preload may wait for what its Resolve sets up
				object preload = StartStep(state.GetStep(PresentationStep.Preload), onReturn);
				object resolve = StartStep(state.GetStep(PresentationStep.Resolve), onReturn);
				yield return preload;
				yield return resolve;
				parent = child;
			}
			yield return RunTransitionStep(transition, PresentationTransitionStep.StateResolved);

			if (names.Count == common && _active.Count > 0 && _active[_active.Count - 1] != oldLeaf)
			{
				yield return StartStep(_active[_active.Count - 1].GetStep(PresentationStep.GainFocus), onReturn);
			}
			yield return RunTransitionStep(transition, PresentationTransitionStep.Done);
		}

		private Transform FindState(List<string> names)
		{
			Transform state = _root;
			for (int i = 0; i < names.Count && state != null; i++)
			{
				state = state.Find(names[i]);
			}
			return state;
		}

		private IEnumerator RunTransitionStep(PresentationTransitionImplementation transition, PresentationTransitionStep step)
		{
			if (transition != null)
			{
				yield return StartStep(transition.GetStep(step), null);
			}
		}

		private object StartStep(IEnumerator<FlowExecutionStatus> step, System.Action<Target> onReturn)
		{
			return step != null ? (object)_host.StartRootCoroutine(RunStep(step, onReturn)) : NoStep();
		}

		private static IEnumerator NoStep()
		{
			yield break;
		}

		private static IEnumerator RunStep(IEnumerator<FlowExecutionStatus> step, System.Action<Target> onReturn)
		{
			while (step.MoveNext())
			{
				FlowExecutionStatus status = step.Current;
				switch (status.Type)
				{
					case FlowExecutionStatus.ExecutionType.Wait:
						yield return status.WaitFor;
						break;
					case FlowExecutionStatus.ExecutionType.Return:
						if (onReturn != null)
						{
							onReturn(status.Target);
						}
						yield break;
					case FlowExecutionStatus.ExecutionType.Break:
						yield break;
					case FlowExecutionStatus.ExecutionType.Restart:
						// The step starts its loop over on the next frame (a Resolve polling for an event, a CheckTransition for its target)
						yield return null;
						break;
				}
			}
		}
	}
}
