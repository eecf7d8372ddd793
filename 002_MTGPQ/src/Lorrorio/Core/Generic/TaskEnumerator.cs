using System.Collections.Generic;

namespace Lorrorio.Core.Generic
{
	public class TaskEnumerator<T> : TaskEnumerator
	{
		private readonly IEnumerator<TaskEnumeratorStatus<T>> m_pEnumerator;

		public TaskEnumerator (IEnumerator<TaskEnumeratorStatus<T>> pEnumerator)
		{
			m_pEnumerator = pEnumerator;
		}

		public T Data { get; private set; }

		// Waits a frame while the task reports itself active; stops at its first final status.
		public override bool MoveNext ()
		{
			while (m_pEnumerator.MoveNext()) {
				TaskEnumeratorStatus<T> pStatus = m_pEnumerator.Current;
				if (pStatus.IsActive) {
					return true;
				}
				Data = pStatus.Data;
				return false;
			}
			return false;
		}
	}

	public static class TaskEnumeratorExtensions
	{
		public static TaskEnumerator<T> ToTaskEnumerator<T> (this IEnumerator<TaskEnumeratorStatus<T>> pEnumerator)
		{
			return new TaskEnumerator<T>(pEnumerator);
		}
	}
}
