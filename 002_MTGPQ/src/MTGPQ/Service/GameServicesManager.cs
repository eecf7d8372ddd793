/*
 * Singleton behaviour that wraps the Play Games platform for sign-in and achievements.
 * Authenticate checks an opt-in flag in PlayerPrefs, which SetAuthentication writes and which
 * defaults to true when absent. When sign-in is allowed, it configures and activates the platform
 * once per instance and then authenticates. GetPlaneswalkerAchievementId maps fixed planeswalker
 * id strings to the achievement id fields. The report and increment methods do nothing unless
 * IsLoggedIn is true, and they only log failures.
 */
using Lorrorio.Core;
using UnityEngine;

namespace MTGPQ.Service
{
    using GooglePlayGames;
    using GooglePlayGames.BasicApi;
    using System;

    public class GameServicesManager : SingletonBehaviour<GameServicesManager>
    {
        #region PRIVATE
        /// <summary>
        /// Becomes true once this instance has configured and activated the platform, so later
        /// Authenticate calls go straight to authentication.
        /// </summary>
        private bool _isActive = false;
        #endregion

        #region PUBLIC METHODS
        
        /// <summary>
        /// PlayerPrefs key holding bool.TrueString or bool.FalseString. A missing key counts as
        /// opted in.
        /// </summary>
        private string GOOGLE_AUTHENTIFICATION = "GoogleAuthentification";
        public static string ACHIEVEMENT_ID_NISSA = "ACHIEVEMENT_ID_NISSA_PLACEHOLDER";

        public static string ACHIEVEMENT_ID_GIDEON = "ACHIEVEMENT_ID_GIDEON_PLACEHOLDER";

        public static string ACHIEVEMENT_ID_JACE = "ACHIEVEMENT_ID_JACE_PLACEHOLDER";

        public static string ACHIEVEMENT_ID_LILIANA = "ACHIEVEMENT_ID_LILIANA_PLACEHOLDER";

        public static string ACHIEVEMENT_ID_CHANDRA = "ACHIEVEMENT_ID_CHANDRA_PLACEHOLDER";

        /// <summary>
        /// When the player has opted out, the callback gets false immediately and the platform is
        /// never initialised. Otherwise it receives the platform's authentication result.
        /// </summary>
        public void Authenticate(Action<bool> callback)
        {
            if (PlayerPrefs.GetString(GOOGLE_AUTHENTIFICATION, bool.TrueString) == bool.TrueString)
            {
                if (_isActive == false)
                {
                    // Configure and initialize your PlayGamesPlatform
                    PlayGamesClientConfiguration configuration = new PlayGamesClientConfiguration.Builder().Build();
                    PlayGamesPlatform.InitializeInstance(configuration);
                    PlayGamesPlatform.DebugLogEnabled = true;
                    PlayGamesPlatform.Activate();
                    _isActive = true;
                }
                PlayGamesPlatform.Instance.Authenticate(callback);
            }
            else
            {
                callback.Invoke(false);
            }
        }

        /// <summary>
        /// Saves the choice at once. It takes effect on the next Authenticate call and does not
        /// sign an already authenticated player out.
        /// </summary>
        public void SetAuthentication(bool accepted)
        {
            if (accepted)
            {
                PlayerPrefs.SetString(GOOGLE_AUTHENTIFICATION, bool.TrueString);
            }
            else
            {
                PlayerPrefs.SetString(GOOGLE_AUTHENTIFICATION, bool.FalseString);
            }

            PlayerPrefs.Save();
        }
        /// <summary>
        /// An id that matches no case returns string.Empty, which callers should check before
        /// reporting progress.
        /// </summary>
        public string GetPlaneswalkerAchievementId(string planeswalkerId)
        {
            string achievementId = string.Empty;
            switch(planeswalkerId)
            {
                case "713e9b36-03b1-491c-8204-a38bf6baec84":
                    achievementId = GameServicesManager.ACHIEVEMENT_ID_CHANDRA;
                    break;

                case "70d3b4f0-84cc-4830-88ef-2280ed5d2039":
                    achievementId = GameServicesManager.ACHIEVEMENT_ID_NISSA;
                    break;
                case "8d242ea3-334f-4ec5-a1bb-75a1bf7d845c":
                    achievementId = GameServicesManager.ACHIEVEMENT_ID_GIDEON;
                    break;
                case "d72dfe33-256c-4bf4-9bc2-8bdca97d54c5":
                    achievementId = GameServicesManager.ACHIEVEMENT_ID_JACE;
                    break;
                case "37fb69b0-7bd6-489c-8e6a-3ab7b17bf24f":
                    achievementId = GameServicesManager.ACHIEVEMENT_ID_LILIANA;
                    break;
            }

            return achievementId;
        }

        public bool IsLoggedIn()
        {
            return PlayGamesPlatform.Instance.IsAuthenticated();
        }

        /// <summary>
        /// Unlike the report methods, this does not check IsLoggedIn first.
        /// </summary>
        public void ShowAchievements()
        {
            PlayGamesPlatform.Instance.ShowAchievementsUI();
        }

        /// <summary>
        /// The default of 100 reports the achievement as fully complete. When not logged in the
        /// call is silently skipped, and a failed save is only logged.
        /// </summary>
        public void AchievementProgess(string achievementId, double completionRate = 100.0f)
        {
            if (IsLoggedIn())
            {
                Social.ReportProgress(achievementId, completionRate, (bool success) => {
                    if (!success)
                    {
                        Debug.Log("Achievement " + achievementId + " failed to save.");
                    }
                });
            }
        }

        /// <summary>
        /// Adds incrementRate steps to an incremental achievement. The login check and failure
        /// handling are the same as in AchievementProgess.
        /// </summary>
        public void IncrementAchievement(string achievementId, int incrementRate)
        {
            if (IsLoggedIn())
            {
                PlayGamesPlatform.Instance.IncrementAchievement(achievementId, incrementRate, (bool success) => {
                    if (!success)
                    {
                        Debug.Log("Achievement " + achievementId + " failed to save.");
                    }
                });
            }
        }

        #endregion
    }
}
