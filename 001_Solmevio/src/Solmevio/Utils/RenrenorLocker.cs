using System.Collections.Generic;

namespace Solmevio.Utils {
	// Held while anything holds it: anonymous locks are counted, named locks are kept by id.
	public class RenrenorLocker {
		private int m_iCount;
		private readonly HashSet<string> m_pIds = new HashSet<string>();

		public void Lock () {
			m_iCount++;
		}

		public void Unlock () {
			if (m_iCount > 0) {
				m_iCount--;
			}
		}

		public void Lock (string sId) {
			m_pIds.Add(sId);
		}

		public void Unlock (string sId) {
			m_pIds.Remove(sId);
		}

		public bool IsLocked () {
			return m_iCount > 0 || m_pIds.Count > 0;
		}
	}
}
