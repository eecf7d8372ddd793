/*
 * Displays one custom-pack entry in the activity log. SetItem stores the item and shows its name.
 * LoadContent fetches the pack's background image while a spinner runs, and UnloadContent drops
 * the sprite and restores the spinner for the next load.
 */
using System.Collections;
using Lorrorio.Core.Generic;
using MTGPQ.Data;
using UnityEngine;
using UnityEngine.UI;

namespace MTGPQ.View
{
	public class ActivityLogWidgetCustomPackChild : ActivityLogWidgetViewBase
	{
		[SerializeField] private Text _itemInfo;
		[SerializeField] private Image _background;
		[SerializeField] private LoadingIndicator _backgroundLoading;

		private ActivityLogCustomPackItem _packItem;

		public ActivityLogCustomPackItem PackItem
		{
			get { return _packItem; }
		}

		public Image Background
		{
			get { return _background; }
		}

		/// <summary>
		/// Waits on the ArtUtilities load. A null texture leaves the sprite as it was but still
		/// stops the spinner. The new sprite spans the whole texture with its pivot at the
		/// bottom-left.
		/// </summary>
		public IEnumerator DownloadBackground(string URL)
		{
			StartBackgroundLoading();
			var request = ArtUtilities.DoLoadFromTempOrDownload(URL).ToTaskEnumerator();
			yield return StartCoroutine(request);

			var tex = request.Data;
			if (tex != null)
			{
				_background.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), Vector2.zero);
			}
			StopBackgroundLoading();
		}
		
		public void SetItem(ActivityLogCustomPackItem item)
		{
			_packItem = item;

			_itemInfo.text = item.Name;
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

			// SetItem must run first. An empty background name skips the download and just hides
			// the spinner.
			if (_packItem.Background != null && !string.IsNullOrEmpty(_packItem.Background))
			{
				StartCoroutine(DownloadBackground(_packItem.Background));
			}
			else
			{
				StopBackgroundLoading();
			}
		}

		public override void UnloadContent()
		{
			base.UnloadContent();

			_background.sprite = null;
			StartBackgroundLoading();
		}
	}
}
