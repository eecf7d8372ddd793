using System;
using System.Collections.Generic;

namespace Solmevio.Utils {
	// One seeded random sequence (a battle's, the AI's): the same seed replays the same draws.
	public class RenrenorRandomScope {
		private readonly int m_iSeed;
		private readonly Random m_pRandom;
		private int m_iDraws;

		public RenrenorRandomScope (int iSeed) {
			m_iSeed = iSeed;
			m_pRandom = new Random(iSeed);
		}

		public int GetSeed () {
			return m_iSeed;
		}

		public string DebuggerDisplay {
			get { return string.Format("seed {0}, {1} draws", m_iSeed, m_iDraws); }
		}

		// Integer in [iMin, iMax), iMin when the range is empty.
		public int Range (int iMin, int iMax) {
			m_iDraws++;
			return iMax > iMin ? m_pRandom.Next(iMin, iMax) : iMin;
		}

		// Float in [fMin, fMax].
		public float Range (float fMin, float fMax) {
			m_iDraws++;
			return fMin + (float)m_pRandom.NextDouble() * (fMax - fMin);
		}

		public T GetRandomValue<T> (IList<T> lValues) {
			return lValues[Range(0, lValues.Count)];
		}

		public void Shuffle<T> (IList<T> lValues) {
			for (int i = lValues.Count - 1; i > 0; i--) {
				int j = Range(0, i + 1);
				T pValue = lValues[j];
				lValues[j] = lValues[i];
				lValues[i] = pValue;
			}
		}

		public RenrenorRandom<T> CreateRandom<T> (IEnumerable<T> lValues) {
			return new RenrenorRandom<T>(this, lValues);
		}
	}
}
