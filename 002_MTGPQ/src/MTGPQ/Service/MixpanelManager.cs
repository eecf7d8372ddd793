// Plain stand-in of the game's Mixpanel analytics manager: the Mixpanel SDK is not here, so its tracking calls do nothing.
using System;
using Lorrorio.Core;

namespace MTGPQ.Service
{
    /// <summary>
    /// The game's analytics front (Mixpanel). A plain stand-in: no analytics SDK here, the events are dropped
    /// </summary>
    public class MixpanelManager : SingletonBehaviour<MixpanelManager>
    {
        public static readonly DateTime LAUNCH_DATE = new DateTime(2015, 12, 3, 0, 0, 0, DateTimeKind.Utc);

        public void TrackRequest(string sMethodType, string sRoute, double fAverageSeconds, double fMinSeconds, double fMaxSeconds, int iCount)
        {
        }

        public void TrackFirstLaunch()
        {
        }

        public void TrackLaunch()
        {
        }

        public void TrackLogin(string sMethod, bool bSuccess, bool bTester, string sAppsig)
        {
        }

        public void TrackPlayerAgreementShow()
        {
        }

        public void TrackPlayerAgreementAcceptance(bool bAccepted)
        {
        }

        public void TrackPlayerRegistration()
        {
        }

        public void UpdatePlayerAgreementRead()
        {
        }
    }
}
