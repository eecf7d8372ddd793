using System;
using System.Collections.Generic;

namespace Lorrorio.Unity.PresentationManager
{
	/// <summary>
	/// Runs another host's presentation from a state and hands back the target it ends on
	/// </summary>
	public class RunSubPresentation
	{
		public static event Action<string[]> OnRunEvent;

		private readonly PresentationHostComponent _host;
		private readonly Dictionary<string, object> _parameters = new Dictionary<string, object>();

		private RunSubPresentation(PresentationHostComponent host)
		{
			_host = host;
		}

		public static RunSubPresentation Create(PresentationHostComponent host)
		{
			return new RunSubPresentation(host);
		}

		public RunSubPresentation AddParameter(string name, object value)
		{
			_parameters[name] = value;
			return this;
		}

		public IEnumerator<Target> Run(params string[] states)
		{
			if (OnRunEvent != null)
			{
				OnRunEvent(states);
			}
			return _host.Presentation.Run(states, _parameters);
		}
	}
}
