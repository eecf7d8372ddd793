using System.Collections.Generic;
using Lorrorio.Unity.Flow;
using UnityEngine;

namespace Lorrorio.Unity.PresentationManager
{
	/// <summary>
	/// Runs beside a presentation's move into the state that carries it: Init before the old states exit, StateResolved once the new ones are resolved, Done at the end
	/// </summary>
	public class PresentationTransitionImplementation : MonoBehaviour
	{
		private readonly Dictionary<PresentationTransitionStep, IEnumerator<FlowExecutionStatus>> _steps = new Dictionary<PresentationTransitionStep, IEnumerator<FlowExecutionStatus>>();

		public virtual IEnumerator<FlowExecutionStatus> Init() { return null; }

		public virtual IEnumerator<FlowExecutionStatus> StateResolved() { return null; }

		public virtual IEnumerator<FlowExecutionStatus> Done() { return null; }

		internal IEnumerator<FlowExecutionStatus> GetStep(PresentationTransitionStep step)
		{
			IEnumerator<FlowExecutionStatus> enumerator;
			if (!_steps.TryGetValue(step, out enumerator))
			{
				switch (step)
				{
					case PresentationTransitionStep.Init: enumerator = Init(); break;
					case PresentationTransitionStep.StateResolved: enumerator = StateResolved(); break;
					case PresentationTransitionStep.Done: enumerator = Done(); break;
				}
				_steps[step] = enumerator;
			}
			return enumerator;
		}
	}
}
