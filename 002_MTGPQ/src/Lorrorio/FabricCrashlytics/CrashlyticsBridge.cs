// Plain stand-in of the Fabric Crashlytics crash-reporting SDK bridge: no crash reporting on this machine, every call does nothing.
namespace Lorrorio.FabricCrashlytics
{
	public static class CrashlyticsBridge
	{
		public static void Initialize()
		{
		}

		public static void OnDestroy()
		{
		}

		public static void Log(string message)
		{
		}

		public static void SetupPlayerName(string playerName)
		{
		}
	}
}
