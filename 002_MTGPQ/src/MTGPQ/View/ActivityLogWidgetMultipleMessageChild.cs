/*
 * Shows one message inside the multi-message activity log widget: it keeps the message's data and
 * loads its background image behind a loading spinner. SetData stores the message. LoadContent
 * starts a background download when the message names a background, and otherwise hides the
 * spinner. UnloadContent clears the texture and shows the spinner again, so the next load starts
 * in the loading state. Values containing "http:" or "https:" are downloaded, and any other value
 * goes to ArtManager as an asset name.
 */
using System.Collections;
using System.Collections.Generic;
using MTGPQ.Data;
using UnityEngine;
using UnityEngine.UI;
using Lorrorio.Core.Generic;

namespace MTGPQ.View
{
    public class ActivityLogWidgetMultipleMessageChild: ActivityLogWidgetViewBase
    {
        [SerializeField] private RawImage _background;
        [SerializeField] private LoadingIndicator _backgroundLoading;
        ActivityLogMessageData _messageData;
        public ActivityLogMessageData MessageData { get {return _messageData;}}
        public RawImage Background { get { return _background; } }

        /// <summary>
        /// This is a coroutine. The spinner stops after the downloaded texture is applied for
        /// remote URLs, or right after the ArtManager call returns for other values.
        /// </summary>
        public IEnumerator DownloadBackground(string URL)
        {
            StartBackgroundLoading();

			Texture2D tex = null;
            // This is a plain substring check, so the markers can appear anywhere in the string.
            if (URL.Contains ("http:") || URL.Contains ("https:"))
			{
				TaskEnumerator<Texture2D> request = ArtUtilities.DoLoadFromTempOrDownload(URL).ToTaskEnumerator();
				yield return StartCoroutine(request);
				tex = request.Data;

				// If the download fails, tex stays null and the image keeps whatever texture it
				// already had.
				if (_background != null && tex != null)
				{
					_background.texture = tex;
				}
			}
			else
			{
                // The value is passed both as the name and, prefixed with the background sub path,
                // as the path.
                ArtManager.RequestRawImageSprite(URL, _background, Constants.kBackgroundSubPath + URL);
            }


            StopBackgroundLoading();
		}
        
        public void SetData(ActivityLogMessageData data)
        {
            _messageData = data;
        }

        public void StartBackgroundLoading()
        {
            _backgroundLoading.SetSpinning(true);
            _backgroundLoading.gameObject.SetActive(true);
        }

        public void StopBackgroundLoading()
        {
            _backgroundLoading.SetSpinning(false);
            _backgroundLoading.gameObject.SetActive(false);
        }

        public override void LoadContent()
        {
            base.LoadContent();
            // The null test is redundant with IsNullOrEmpty; both null and "" fall through to
            // hiding the spinner.
            if(_messageData.Background != null && !string.IsNullOrEmpty(_messageData.Background))
            {
                StartCoroutine(DownloadBackground(_messageData.Background));
            }
            else
            {
                StopBackgroundLoading();
            }
        }

        public override void UnloadContent()
        {
            base.UnloadContent();

            // The texture is cleared before the spinner is shown, so a reloaded child shows the
            // spinner over an empty image until its new texture arrives.
            _background.texture = null;

            StartBackgroundLoading();
        }

    }
}
