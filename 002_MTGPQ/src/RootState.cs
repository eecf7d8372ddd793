using System.Collections.Generic;
using Lorrorio.Unity.Flow;
using Lorrorio.Unity.PresentationManager;
using UnityEngine;

public class RootState : PresentationStateImplementation
{
	[SerializeField]
	private string[] _bootStates = { "SplashState", "SelectBuildInfoState", "KillSwitchState", "LoginState", "LoadProfileState", "InitGameEventState", "InitCustomEventState", "PlayerGuildState", "MainMenuState" };

	private int _nextBootState;

	/// <summary>
	/// Called each time this state is entered: the boot starts over
	/// </summary>
	public override IEnumerator<FlowExecutionStatus> Resolve()
	{
		var status = new FlowExecutionStatus();

		while (true)
		{
			yield return status.SetReady();

			_nextBootState = 0;

			yield return status.SetBreak();
		}
	}

	/// <summary>
	/// Each time it has the focus, goes to the next boot state; after the last one it stays
	/// </summary>
	public override IEnumerator<FlowExecutionStatus> CheckTransition()
	{
		var status = new FlowExecutionStatus();

		while (true)
		{
			yield return status.SetReady();

			if (_nextBootState < _bootStates.Length)
			{
				var relativeTarget = new RelativeTarget();
				relativeTarget.SetPath(false, Presentation.StatesGuid, _bootStates[_nextBootState++]);
				yield return status.SetReturn(relativeTarget);
			}

			yield return status.SetRestart();
		}
	}
}
