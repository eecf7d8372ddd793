/*
 * Serializable record holding file counts plus lists of component names and integer counts.
 */
using System;
using System.Collections.Generic;

namespace MTGPQ.Data
{
	[Serializable]
	public class RemoteDatabaseManifest
	{
		public int m_iFileCount;

		public int m_iOnDemandFileCount;

		public List<string> m_lComponents;

		public List<int> m_lComponentsCount;
	}
}
