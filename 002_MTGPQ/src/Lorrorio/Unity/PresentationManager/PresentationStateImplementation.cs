using System.Collections.Generic;
using Lorrorio.Unity.Flow;
using UnityEngine;

namespace Lorrorio.Unity.PresentationManager
{
	/// <summary>
	/// A state of a presentation: each step is a coroutine of FlowExecutionStatus, run in PresentationStep's order
	/// </summary>
	public class PresentationStateImplementation : MonoBehaviour
	{
		private readonly Dictionary<PresentationStep, IEnumerator<FlowExecutionStatus>> _steps = new Dictionary<PresentationStep, IEnumerator<FlowExecutionStatus>>();

		public Presentation Presentation { get; internal set; }

		public virtual IEnumerator<FlowExecutionStatus> Cache() { return null; }

		public virtual IEnumerator<FlowExecutionStatus> Preload() { return null; }

		public virtual IEnumerator<FlowExecutionStatus> Resolve() { return null; }

		public virtual IEnumerator<FlowExecutionStatus> CheckTransition() { return null; }

		public virtual IEnumerator<FlowExecutionStatus> Exit() { return null; }

		public virtual IEnumerator<FlowExecutionStatus> GainFocus() { return null; }

		public virtual IEnumerator<FlowExecutionStatus> LoseFocus() { return null; }

		internal IEnumerator<FlowExecutionStatus> GetStep(PresentationStep step)
		{
			IEnumerator<FlowExecutionStatus> enumerator;
			if (!_steps.TryGetValue(step, out enumerator))
			{
				switch (step)
				{
					case PresentationStep.Cache: enumerator = Cache(); break;
					case PresentationStep.Preload: enumerator = Preload(); break;
					case PresentationStep.Resolve: enumerator = Resolve(); break;
					case PresentationStep.CheckTransition: enumerator = CheckTransition(); break;
					case PresentationStep.Exit: enumerator = Exit(); break;
					case PresentationStep.GainFocus: enumerator = GainFocus(); break;
					case PresentationStep.LoseFocus: enumerator = LoseFocus(); break;
				}
				_steps[step] = enumerator;
			}
			return enumerator;
		}
	}
}
