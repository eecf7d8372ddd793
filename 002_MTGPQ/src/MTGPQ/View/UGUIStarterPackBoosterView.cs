/*
 * Builds a stack of 3D booster previews for a bundle and fills in its title and description. Each
 * booster product gets a preview from the scene's VaultUIFactory, offset along z by its index.
 * Each preview shows the booster's card count as gems and a random cover texture from that
 * booster's Resources folder.
 */
using System.Collections.Generic;
using System.Linq;
using Lorrorio.Localization;
using MTGPQ.Model;
using UnityEngine;
using UnityEngine.UI;

namespace MTGPQ.View
{
	public class UGUIStarterPackBoosterView : MonoBehaviour
	{
		[SerializeField] private RectTransform _previewRoot;
		[SerializeField] private float _previewZSpacing;
		[SerializeField] private List<Booster3DPreview> _booster3DViews;

		[SerializeField] private Text _title;
		[SerializeField] private Text _description;

		public void Initialize(Product bundle)
		{
			_booster3DViews = new List<Booster3DPreview>();
			var uiFactory = FindObjectOfType<VaultUIFactory>();
			var boosters  = bundle.GetBoosterProducts().ToArray();
			for (var i = 0; i < boosters.Length; i++)
			{
				var booster = uiFactory.CreateBooster3D().GetComponent<Booster3DPreview>();
				_booster3DViews.Add(booster);
				booster.transform.SetParent(_previewRoot, false);
				// With a spacing of 0.5, three boosters sit at z 0, 0.5 and 1; every preview
				// except the last gets a randomized position.
				booster.transform.localPosition = new Vector3(0, 0, i * _previewZSpacing);
				booster.SetGems(boosters[i].GetNbCards());

				var folder    = boosters[i].GetCoverFolderName();
				var textures  = Resources.LoadAll<Texture2D>(folder);
				var textureId = Random.Range(0, textures.Length);

				booster.LoadImage(textures[textureId]);
				if (i != boosters.Length - 1)
				{
					booster.RandomizePosition(i);
				}
			}

			var boosterAmount = boosters.Length;


			// Needs at least one booster, since the title comes from the first one's cover folder;
			// a count above one uses the plural string with the number filled in.
			_title.text = Localization.GetString(boosters[0].GetCoverFolderName());
			if (boosterAmount > 1)
			{
				_description.text = string.Format(Localization.GetString("General_Boosters_Count"), boosterAmount.ToString());
			}
			else
			{
				_description.text = Localization.GetString("General_Booster_Count");
			}
		}
	}
}
