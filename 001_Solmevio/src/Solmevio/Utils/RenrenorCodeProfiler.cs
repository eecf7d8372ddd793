using System.Diagnostics;

namespace Solmevio.Utils {
	// Times a piece of code from its creation.
	public class RenrenorCodeProfiler {
		private readonly Stopwatch m_pStopwatch;

		public RenrenorCodeProfiler () {
			m_pStopwatch = Stopwatch.StartNew();
		}
	}
}
