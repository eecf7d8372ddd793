/*
 * Loads the splash-screen entity database, collects every SplashScreenData component into a list
 * and picks one at random per build. Initialized is true only while that list exists, so
 * Initialize rebuilds it only when it is absent. Reset drops the list, so the next Initialize
 * rebuilds it and picks again.
 */
using System.Collections.Generic;
using MTGPQ.Service;
using UnityEngine;

namespace MTGPQ.Data
{
	public class SplashScreenDatabase : MonoBehaviour, ISplashScreenDatabase, IDatabase
	{
		private DB m_pSplashScreenDB;

		private List<SplashScreenData> m_lSplashScreens;

		private SplashScreenData m_pRandomSplashScreenData;

		public bool Initialized
		{
			get
			{
				return this.m_lSplashScreens != null;
			}
		}

		public SplashScreenData GetRandomSplashData()
		{
			return this.m_pRandomSplashScreenData;
		}

		public List<SplashScreenData> GetSplashScreens()
		{
			if (this.Initialized)
			{
				return this.m_lSplashScreens;
			}
			return new List<SplashScreenData>();
		}

		public IEnumerator<IServiceRequestStatus> Initialize()
		{
			if (this.m_pSplashScreenDB == null)
			{
				this.m_pSplashScreenDB = Lorrorio.Serialization.Export.SerializationFrontEnd.Accept<DB>(ResourcePaths.SplashScreens);
				this.m_pSplashScreenDB.Init(false, true);
			}
			if (!this.Initialized)
			{
				this.m_lSplashScreens = new List<SplashScreenData>();
				for (int i = 0; i < this.m_pSplashScreenDB.Entities.Count; i++)
				{
					SplashScreenData component = this.m_pSplashScreenDB.Entities[i].GetComponent<SplashScreenData>();
					if (component != null)
					{
						this.m_lSplashScreens.Add(component);
					}
				}
				if (this.m_lSplashScreens.Count > 0)
				{
					// Unity's integer Random.Range excludes the upper bound, so with three screens
					// the index is 0, 1 or 2; with none the random choice stays null.
					int index = Random.Range(0, this.m_lSplashScreens.Count);
					this.m_pRandomSplashScreenData = this.m_lSplashScreens[index];
				}
			}
			yield return ServiceRequestStatus.Success;
			yield break;
		}

		public void Reset()
		{
			if (this.m_lSplashScreens != null)
			{
				// Clearing in place also empties any list a caller got earlier from
				// GetSplashScreens.
				this.m_lSplashScreens.Clear();
			}
			this.m_lSplashScreens = null;
			this.m_pSplashScreenDB = null;
			this.m_pRandomSplashScreenData = null;
		}
	}
}
