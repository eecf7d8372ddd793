// Plain stand-in of the Firebase SDK for Unity: its dependency check finds what it needs and its app does nothing
// (no push messages, no crash reports are sent from here).
using System.Threading.Tasks;

namespace Firebase
{
    public enum DependencyStatus
    {
        Available,
        UnavailableOther,
    }

    public sealed class FirebaseApp
    {
        private static readonly FirebaseApp s_pDefaultInstance = new FirebaseApp();

        public static FirebaseApp DefaultInstance
        {
            get { return s_pDefaultInstance; }
        }

        public static Task<DependencyStatus> CheckAndFixDependenciesAsync()
        {
            return Task.FromResult(DependencyStatus.Available);
        }
    }
}
