/*
 * Drives the settings screen's Facebook and Google Play sections. A Facebook click raises an event
 * through the dispatcher, and a Google Play click asks the game services manager to show
 * achievements or to authenticate. Update polls the profile's Facebook flag and the manager's
 * login state each frame, and it swaps button labels and colors when either changes. On a Facebook
 * login it requests the name and profile picture through the Graph API. The callbacks fill in the
 * name and start a coroutine that downloads the picture and then reveals the profile block.
 */
using System.Collections;
using Facebook.Unity;
using Lorrorio.Core;
using Lorrorio.Localization;
using MTGPQ.Data;
using MTGPQ.Events;
using MTGPQ.Service;
using UnityEngine;
using UnityEngine.UI;

namespace MTGPQ.View
{
    public class UGUISettingsLoginView : MonoBehaviour
    {
        [SerializeField]
        private LoginMenuEventDispatcher _eventDispatcher;

        [SerializeField]
        private Text _facebookButtonText;

        [SerializeField]
        private Button _facebookButton;

        [SerializeField]
        private Color _facebookDisabledColor;

        [SerializeField]
        private RawImage _facebookImage;

        [SerializeField]
        private Text _facebookName;

        [SerializeField]
        private GameObject _facebookProfileRoot;

        [SerializeField]
        private Text _googlePlayButtonText;

        [SerializeField]
        private GameObject _googlePlayParent;

        /// <summary>
        /// Holds the Facebook state that Update last acted on. Comparing it with the profile's flag
        /// makes the label swap and the Graph requests run once per transition instead of every
        /// frame.
        /// </summary>
        private bool _isFacebookLoggedIn;

        /// <summary>
        /// Starts from the logged-out look. If the profile already has Facebook, the first Update
        /// sees the mismatch and switches to the logged-in look.
        /// </summary>
        private void Awake()
        {
            _facebookButtonText.text = Localization.GetString("Settings_Login_Facebook");
            _facebookButton.image.color = Color.white;

            _facebookProfileRoot.SetActive(false);
            _isFacebookLoggedIn = false;               

            _facebookProfileRoot.SetActive(false);
        }

        public void OnClickFacebook()
        {            
            SettingsContext context = FindObjectOfType<SettingsContext>();            
           
            // The event is skipped when no SettingsContext exists or one is already processing
            // Facebook, so taps are ignored while an operation is in progress.
            if (context != null && !context.IsProcessingFacebook)
            {                
                _eventDispatcher.TriggerEvent(LoginMenuEvents.Facebook);
            }            
        }

        public void OnClickGooglePlay()
        {            
            if (SingletonBehaviour<GameServicesManager>.Instance.IsLoggedIn())
            {
                SingletonBehaviour<GameServicesManager>.Instance.ShowAchievements();
            }
            else
            {
                // Authentication is switched on before the attempt, and Update switches it off
                // again once the manager reports logged out.
                SingletonBehaviour<GameServicesManager>.Instance.SetAuthentication(true);
                SingletonBehaviour<GameServicesManager>.Instance.Authenticate(OnAuthentication);
            }
        }

        void OnAuthentication(bool success)
        {

        }

        private void Update()
        {     
            if (ApplicationContextProxy.UserProfile.HasFacebook && !_isFacebookLoggedIn)
            {                
                _facebookButtonText.text = Localization.GetString("Settings_Logout_Facebook");
                _facebookButton.image.color = _facebookDisabledColor;

                FB.API("/me/picture?redirect=false", HttpMethod.GET, ProfilePhotoCallback);
                FB.API("me?fields=name", HttpMethod.GET, UserCallback);

                _isFacebookLoggedIn = true;
            }
            else if (!ApplicationContextProxy.UserProfile.HasFacebook && _isFacebookLoggedIn)
            {
                // Stops a picture download that may still be running, so it cannot reactivate the
                // profile block after logout.
                StopAllCoroutines();

                _facebookButtonText.text = Localization.GetString("Settings_Login_Facebook");
                _facebookButton.image.color = Color.white;

                _facebookProfileRoot.SetActive(false);
                _isFacebookLoggedIn = false;
            }

            // The label comparisons stop the text assignment and SetAuthentication(false) from
            // repeating every frame once the label already matches the login state.
            if (_googlePlayButtonText.text != Localization.GetString("General_Achievements") && SingletonBehaviour<GameServicesManager>.Instance.IsLoggedIn())
            {                
                _googlePlayButtonText.text = Localization.GetString("General_Achievements");                
            }
            else if (_googlePlayButtonText.text != Localization.GetString("Settings_Login_Title") && !SingletonBehaviour<GameServicesManager>.Instance.IsLoggedIn())
            {                
                _googlePlayButtonText.text = Localization.GetString("Settings_Login_Title");
                SingletonBehaviour<GameServicesManager>.Instance.SetAuthentication(false);
            }
        }

        void UserCallback(IGraphResult result)
        {      
            // Errored or cancelled responses are ignored, which leaves the previous name text in
            // place.
            if (string.IsNullOrEmpty(result.Error) && !result.Cancelled)
            {                
                var dictResult = result.ResultDictionary;                
                _facebookName.text = dictResult["name"] as string;
            }
        }

        void ProfilePhotoCallback(IGraphResult result)
        {            
            if (string.IsNullOrEmpty(result.Error) && !result.Cancelled)
            {                
                // With redirect=false the Graph API returns the picture's URL under data.url
                // instead of the image itself, so a second download is needed.
                var dictData = result.ResultDictionary["data"] as System.Collections.IDictionary;                
                var url = dictData["url"] as string;

                StartCoroutine(fetchProfilePic(url));
            }
        }

        IEnumerator fetchProfilePic(string url)
        {                   
            // Waits for the download to finish before it assigns the texture and shows the profile
            // block.
            WWW www = new WWW(url);
            yield return www;            
            _facebookImage.texture = www.texture;            
            _facebookProfileRoot.SetActive(true);
        }
    }
}
