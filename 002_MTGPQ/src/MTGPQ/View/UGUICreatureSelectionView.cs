/*
 * Fills a selection list entry with a creature: its current power and toughness as text, one color
 * badge for each card color in its mana data, and the card's background art cropped to a region.
 * ShowData sizes the mask to a fixed reference size, then scales and offsets the art so that
 * region fills the mask. OnPooled drops the creature and texture references.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

 using Lorrorio.Core.Extensions;
using MTGPQ.Data;
using MTGPQ.Model;

namespace MTGPQ.View
{
		public class UGUICreatureSelectionView : MonoBehaviour, IUISelectionListShowDataCallbackReceiver<Creature>
		{
			Creature _creature;
	
			public Creature Creature { get { return _creature; } }
	
			[SerializeField] Text textPowerToughness;
			[SerializeField] GameObject _colorPrefab;
			[SerializeField] Transform _colorRoot;
			[SerializeField] RawImage imageBackground;
			[SerializeField] Mask mask;
		
			public void ShowData(Creature creature)
			{
				_creature = creature;
				if(null != textPowerToughness)
				{
					textPowerToughness.text = string.Format("{0}/{1}", creature.CurrentPower, creature.CurrentToughness);
				}
				
				SetColor(creature.GetComponent<Mana>().Data);
				
				CardArt art = creature.Card.GetComponent<CardArt>();
				imageBackground.texture = art.BackgroundTexture;
				// The mask must be sized before SetMaskingSize runs, because that method reads its
				// sizeDelta as the target area.
				mask.rectTransform.sizeDelta = Constants.kCreatureReference;
				SetMaskingSize(DataUtilities.CreateRectFromData(art.Data.HandFullRect));
			}
	
			public void OnPooled()
			{
				_creature = null;
				imageBackground.texture = null;
			}
		
			void SetColor(ManaData manaData)
			{
				// Clearing first keeps badges from piling up when the same entry is shown again.
				_colorRoot.DestroyAllChildrenImmediate();
			
				List<Color> colors = ManaUtilities.GetCardColors(manaData);
				foreach (Color color in colors)
				{
					GameObject go = Instantiate(_colorPrefab);
					UGUIDeckColorView view = go.GetComponent<UGUIDeckColorView>();
					view.SetDeckColor(color);
					RectTransform rt = go.GetComponent<RectTransform >();
					// Passing false keeps the prefab's local layout instead of its world position.
					rt.SetParent(_colorRoot, false);
				}
			}
			
			
			/// <summary>
			/// Scales the art so the given rect of the texture fills the mask, and does nothing
			/// when no texture is set. The rect's width and height must be nonzero.
			/// </summary>
			protected void SetMaskingSize(Rect rect)
			{
				if (null != imageBackground.texture)
				{
					Vector2 imageSize = new Vector2(imageBackground.texture.width, imageBackground.texture.height);
				
					float parentHeight = mask.rectTransform.sizeDelta.y;
					float parentWidth = mask.rectTransform.sizeDelta.x;
				
					float relativeSizeHeight;
					float relativeSizeWidth;
					
					// These two lines reduce to the texture's own height and width.
					relativeSizeHeight = (imageSize.y / rect.height) * rect.height;
					relativeSizeWidth = (imageSize.x / rect.width) * rect.width;
					
					// Example: texture height 1024, rect height 512 and mask height 200 give an
					// image height of 1024 * 200 / 512 = 400.
					relativeSizeHeight = (parentHeight / rect.height) * relativeSizeHeight;
					relativeSizeWidth = (parentWidth/ rect.width) * relativeSizeWidth;
				
					float posx;
					float posy;
					
					// Shifts the image by the rect origin in mask units, e.g. rect x 128, rect
					// width 256 and mask width 150 give posx -75.
					posx = -rect.x * parentWidth / rect.width;
					posy = rect.y * parentHeight / rect.height;
				
					imageBackground.rectTransform.anchoredPosition = new Vector2(posx, posy);
					imageBackground.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, relativeSizeHeight);
					imageBackground.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, relativeSizeWidth);
				}
			}
		}
}
