using System.Collections.Generic;

namespace Solmevio.Utils {
	// Draws the values of a set in random order without repeating one until all were drawn.
	public class RenrenorRandom<T> {
		private readonly RenrenorRandomScope m_pScope;
		private readonly List<T> m_lValues;
		private readonly List<T> m_lBag = new List<T>();

		public RenrenorRandom (RenrenorRandomScope pScope, IEnumerable<T> lValues) {
			m_pScope = pScope;
			m_lValues = new List<T>(lValues);
		}

		public T Next () {
			if (m_lBag.Count == 0) {
				m_lBag.AddRange(m_lValues);
			}
			int iIndex = m_pScope.Range(0, m_lBag.Count);
			T pValue = m_lBag[iIndex];
			m_lBag.RemoveAt(iIndex);
			return pValue;
		}
	}
}
