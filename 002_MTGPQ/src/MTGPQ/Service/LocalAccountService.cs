/*
 * Keeps the player's current plane, planeswalker and series in Unity PlayerPrefs, each under its
 * own fixed key, so the choices outlive the session. Setters write straight through. Getters fall
 * back to an empty string for the plane, "Chandra" for the planeswalker, and Origins for a series
 * that is negative, None or Tokens.
 */
namespace MTGPQ.Service
{
    using UnityEngine;
    using MTGPQ.Data;

    public class LocalAccountService : MonoBehaviour, IAccountService, IService
    {
        private const string kCurrentPlaneKey = "prideren.account.CurrentPlane";
        private const string kCurrentPlaneswalkerKey = "prideren.account.CurrentPlaneswalker";
        private const string kCurrentSeriesKey = "prideren.account.CurrentSeries";
        private const string kDefaultPlane = "";
        private const string kDefaultPlaneswalker = "Chandra";

        public void SetCurrentPlane(string id)
        {
            PlayerPrefs.SetString(kCurrentPlaneKey, id);
        }

        public string GetCurrentPlane()
        {
            return PlayerPrefs.GetString(kCurrentPlaneKey, string.Empty);
        }

        public void SetCurrentPlaneswalkerId(string id)
        {
            PlayerPrefs.SetString(kCurrentPlaneswalkerKey, id);
        }

        public string GetCurrentPlaneswalkerId()
        {
            return PlayerPrefs.GetString(kCurrentPlaneswalkerKey, kDefaultPlaneswalker);
        }

        public void SetCurrentSeries(int id)
        {
            PlayerPrefs.SetInt(kCurrentSeriesKey, id);
        }

        public SeriesType GetCurrentSeries()
        {
            if (PlayerPrefs.GetInt(kCurrentSeriesKey) < 0)
            {
                return SeriesType.Origins;
            }

            // Series is stored as a plain int, so any non-negative number other than None or
            // Tokens is cast to SeriesType unchecked, even if no enum member has that value.
            SeriesType aSeriesType = (SeriesType)PlayerPrefs.GetInt(kCurrentSeriesKey);
            
            if(aSeriesType == SeriesType.None || aSeriesType == SeriesType.Tokens)
            {
                aSeriesType = SeriesType.Origins;
            }

            return aSeriesType;
        }
    }
}
