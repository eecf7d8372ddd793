using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Lorrorio.Core
{
	public class CoreTask : IEnumerator
	{
		private readonly IEnumerator m_pRoutine;
		private readonly Stack<IEnumerator> m_pStack = new Stack<IEnumerator>();
		private object m_pCurrent;
		private bool m_bPrimed;

		private CoreTask (IEnumerator pRoutine)
		{
			m_pRoutine = pRoutine;
			if (pRoutine != null) {
				m_pStack.Push(pRoutine);
			}
		}

		public static CoreTask Wrap (IEnumerator pRoutine)
		{
			return new CoreTask(pRoutine);
		}

		public bool Done {
			get { return m_pStack.Count == 0; }
		}

		public object Current {
			get { return m_pCurrent; }
		}

		public bool IsValid ()
		{
			return m_pRoutine != null;
		}

		// Runs the task up to its first real wait; true when the caller must start it as a coroutine.
		public bool Prime ()
		{
			m_bPrimed = MoveNext();
			return m_bPrimed;
		}

		public bool MoveNext ()
		{
			if (m_bPrimed) {
				// The wait reached by Prime is handed to the engine before going on.
				m_bPrimed = false;
				return true;
			}

			while (m_pStack.Count > 0) {
				IEnumerator pTop = m_pStack.Peek();
				if (!pTop.MoveNext()) {
					m_pStack.Pop();
					continue;
				}

				object pYield = pTop.Current;
				if (pYield is IEnumerator pNested && !(pYield is CustomYieldInstruction)) {
					m_pStack.Push(pNested);
					continue;
				}

				m_pCurrent = pYield;
				return true;
			}

			m_pCurrent = null;
			return false;
		}

		public void Reset ()
		{
			throw new System.NotSupportedException();
		}
	}
}

namespace Lorrorio.Core
{
	public static class CoreTaskExtensions
	{
		/// <summary>
		/// Wraps a routine in a CoreTask run up to its first real wait; yielding it lets the engine finish it
		/// </summary>
		public static CoreTask Prime(this IEnumerator pRoutine)
		{
			CoreTask task = CoreTask.Wrap(pRoutine);
			task.Prime();
			return task;
		}
	}
}
