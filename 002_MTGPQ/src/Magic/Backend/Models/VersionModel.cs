using Lorrorio.Unity.BuildTools;
using MTGPQ.Service;

namespace Magic.Backend.Models
{
    // The versions the game server announced (server, static data) and the static-data override version.
    public class VersionModel
    {
        public string LatestServerVersion { get; private set; }

        public string LatestDataVersion { get; private set; }

        public int OverridedDataVersion { get; set; }

        public void Initialize(VersionResponse response)
        {
            LatestServerVersion = response.ServerVersion;
            LatestDataVersion = response.DataVersion;
        }

        // The app's signature for analytics: its build, with the server and data versions it runs against.
        public string GetAppsig()
        {
            return string.Format("{0}-{1}-{2}", BuildInfo.AppVersionBuildId, LatestServerVersion, LatestDataVersion);
        }
    }
}
