/*
 * Defines the four states a TaskEnumerator can be in, and a factory interface that returns a
 * TaskEnumerator.
 */
namespace Lorrorio.Core
{
	public enum TaskEnumeratorState {
		Active,
		Success,
		Error,
		Canceled
	}

	public interface ITaskEnumeratorFactory {
		TaskEnumerator GetTaskEnumerator ();
	}
}
