using System.Collections.Generic;

namespace MTGPQ.Content
{
	public class ObjectPool<T> where T : class, new()
	{
		private readonly Stack<T> m_pFree = new Stack<T>();

		public T Get()
		{
			return m_pFree.Count > 0 ? m_pFree.Pop() : new T();
		}

		public void Put(T pItem)
		{
			if (pItem != null && !m_pFree.Contains(pItem))
			{
				m_pFree.Push(pItem);
			}
		}
	}
}
