using System.Collections;

namespace Lorrorio.Core
{
	public abstract class TaskEnumerator : IEnumerator
	{
		public object Current {
			get { return null; }
		}

		public abstract bool MoveNext ();

		public void Reset ()
		{
			throw new System.NotSupportedException();
		}
	}
}
