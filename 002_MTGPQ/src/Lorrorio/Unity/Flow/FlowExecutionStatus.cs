using UnityEngine;

namespace Lorrorio.Unity.Flow
{
	/// <summary>
	/// What a step of a presentation state asks its presentation, each time it yields
	/// </summary>
	public class FlowExecutionStatus
	{
		public enum ExecutionType
		{
			Ready,
			Break,
			Wait,
			Return,
			Restart
		}

		public ExecutionType Type { get; private set; }

		public object WaitFor { get; private set; }

		public Lorrorio.Unity.PresentationManager.Target Target { get; private set; }

		public FlowExecutionStatus SetReady()
		{
			return Set(ExecutionType.Ready, null, null);
		}

		public FlowExecutionStatus SetBreak()
		{
			return Set(ExecutionType.Break, null, null);
		}

		public FlowExecutionStatus SetRestart()
		{
			return Set(ExecutionType.Restart, null, null);
		}

		public FlowExecutionStatus SetWait(object waitFor)
		{
			return Set(ExecutionType.Wait, waitFor, null);
		}

		public FlowExecutionStatus SetWaitAsyncOperation(AsyncOperation operation)
		{
			return Set(ExecutionType.Wait, operation, null);
		}

		public FlowExecutionStatus SetWaitCoroutine(Coroutine coroutine)
		{
			return Set(ExecutionType.Wait, coroutine, null);
		}

		public FlowExecutionStatus SetWaitFrame(object frame = null)
		{
			return Set(ExecutionType.Wait, null, null);
		}

		public FlowExecutionStatus SetReturn(Lorrorio.Unity.PresentationManager.Target target)
		{
			return Set(ExecutionType.Return, null, target);
		}

		private FlowExecutionStatus Set(ExecutionType type, object waitFor, Lorrorio.Unity.PresentationManager.Target target)
		{
			Type = type;
			WaitFor = waitFor;
			Target = target;
			return this;
		}
	}
}
