/*
 * Abstract base for a Unity card view that fills a card's texts, rarity marks, colour pips, shield
 * and experience displays, mana cost badges and effect animations, while subclasses supply the
 * card, its data and its art through the abstract members. The description string stored by
 * SetDescription drives the special layouts: SetLayout records the texture layout and vanguard
 * flag, has SetSagaLayout or SetVanguardLayout parse that string into segments kept in
 * m_vDescriptionTextData, and then passes the layout to every CardViewLayoutVisibility child. Saga
 * chapter buttons and vanguard ability buttons are built from sample views and select segments by
 * click. If no description is stored yet, those layouts retry through the scheduler.
 * AnimateSizeChange is a coroutine that eases the card, art sizer and mask between two states.
 */
using System.Collections.Generic;
using System.Collections;
using System;
using UnityEngine;
using UnityEngine.Serialization;
using TMPro;
using UnityEngine.Events;
using UnityEngine.UI;

using MTGPQ.Data;
using MTGPQ.Service;
using MTGPQ.Utilities;
using MTGPQ.Controller;
using Lorrorio.Core;
using Lorrorio.Core.Extensions;
using Lorrorio.Tween;
using Lorrorio.Localization;
using Solmevio.Utils;

namespace MTGPQ.View
{
	/// <summary>
	/// Several setters here check the results of GetCard, GetCardData and GetCardArtData for null
	/// before using them.
	/// </summary>
	public abstract class BaseCardView : MonoBehaviour
	{
		[Header("Texts")]
		[FormerlySerializedAs("_textFullscreenTitle")]
		[SerializeField] protected TextMeshProUGUI textFullscreenTitle;

		[FormerlySerializedAs("_textDescription")]
		[SerializeField] protected TextMeshProUGUI textDescription;            

		/// <summary>
		/// Description string as last passed with bPartial false; SetDescription compares against
		/// it to skip repeats, and saga and vanguard layouts parse it again.
		/// </summary>
		protected string m_sTextDescription;

		[Header("Card Rarity")]
		[FormerlySerializedAs("_rarity")]
		[FormerlySerializedAs("_seriesIcon")]
		[SerializeField] protected Image _rarityIcon;           
		[FormerlySerializedAs("cardType")]
		[FormerlySerializedAs("_cardType")]
		[SerializeField] protected Image _typeIcon;             
		[SerializeField] protected Image _masterpieceBorder;
		[SerializeField] protected RawImage _masterpieceBorderRaw;
		[SerializeField] protected Image _masterpieceIcon;

		/// <summary>
		/// Each image here gets the rarity colour on every SetRarity call.
		/// </summary>
		[SerializeField] protected List<Image> _rarityColored;

		[Header("Color")]
		[SerializeField]
		protected Transform _colorRoot;

		[SerializeField]
		protected Transform _colorRoot2;

		[SerializeField]
		private GameObject _colorPrefab;

		[SerializeField]
		private RectTransform m_pJumpStartAnimationPrefab;

		/// <summary>
		/// Created and destroyed by SetSelected.
		/// </summary>
		[SerializeField]
		[HideInInspector]
		protected GameObject _selector;

		[Header("Support Shield")]
		[SerializeField] protected GameObject m_pShieldContent;
		[SerializeField] protected Text m_textShieldCount;

		[Header("Texture")]
		[SerializeField]
		protected RawImage imageBackground;

		[SerializeField]
		protected RectTransform _backgroundSizer;

		/// <summary>
		/// Added to the card rect's size in AnimateSizeChange only, not to the art sizer or
		/// _currentSize.
		/// </summary>
		[SerializeField]
		protected Vector2 bottomMaskOffset = new Vector2(0, 0);

		/// <summary>
		/// Easing curve used by AnimateSizeChange.
		/// </summary>
		[SerializeField]
		protected Lorrorio.Interpolate.EaseType easeType;

		[SerializeField]
		protected FullscreenCardArtView m_pFullscreenArtView;

		/// <summary>
		/// When true, OnClickArt does nothing; set through SetFullscreenArtViewDisabled.
		/// </summary>
		protected bool m_bIgnoreFullscreenArt;

		[Header("Callback")]
		protected Action m_delCloseAction;

		/// <summary>
		/// Last mask rect applied; SetMaskingSize updates it only while the background has a
		/// texture.
		/// </summary>
		protected Rect _currentRect;

		/// <summary>
		/// Art sizer size from the latest AnimateSizeChange frame.
		/// </summary>
		protected Vector2 _currentSize;

		/// <summary>
		/// Remembered by SetLayout so OnClickArt can toggle full art, GetPreviewSizes can pick
		/// sizes and SetVanguardLayout can decide on instant-cast buttons.
		/// </summary>
		protected TextureSizeType m_eCurrentLayoutTextureType;
		protected bool m_bCurrentLayoutVanguard;
		/// <summary>
		/// Passed to every layout visibility component in SetLayout; stays None until SetSizeType
		/// is called.
		/// </summary>
		protected SizeType m_eCurrentSizeType;

		/// <summary>
		/// Filled on the first SetLayout, inactive children included; children added later are only
		/// picked up when the cache is rebuilt with bForce.
		/// </summary>
		private CardViewLayoutVisibility[] m_vLayoutVisibiltiy;

		/// <summary>
		/// Size class sent to layout visibility components along with the texture layout.
		/// </summary>
		public enum SizeType
		{
			None,
			Hand,
			Preview,
			Creature
		}

		// Escape
		[Header("Escape")]
		[SerializeField] protected Transform m_pEscapeParent;
		[SerializeField] protected RectTransform m_pEscapePrefab;
		/// <summary>
		/// Escape effect is created once and then toggled active, so repeated shows reuse a single
		/// instance.
		/// </summary>
		private RectTransform pEscapeAnimation;

		// Flashback
		[Header("Flashback")]
		[SerializeField] protected Transform m_FlashbackParent;
		[SerializeField] protected RectTransform m_FlashbackPrefab;
		/// <summary>
		/// Same create-once, toggle-afterwards pattern as the escape effect.
		/// </summary>
		private RectTransform pFlashbackAnimation;

		[Header("ExpProgress")]
		[SerializeField] protected GameObject m_pContentExp;
		[SerializeField] protected Image m_imageExpFill;

		[SerializeField] protected GameObject m_pContentStats;
		[SerializeField] protected GameObject m_pContentMastered;

		[SerializeField] protected GameObject m_pContentGainedExp;
		[SerializeField] protected TextMeshProUGUI m_textGainedExp;

		[Header("Jump Start")]
		[SerializeField]
		protected Text _manaCost;

		[SerializeField]
		protected TextMeshProUGUI _manaText;

		/// <summary>
		/// Fill of accumulated over total mana, written by SetMana only when a model card is bound.
		/// </summary>
		[SerializeField] private Image m_imageManaFill;
		[SerializeField] private GameObject m_pContentManaFull;

		[Header("Saga")]
		[SerializeField] protected TextMeshProUGUI m_textSagaTitle;
		[SerializeField] protected SagaIndexView m_pSagaIndexSample;
		/// <summary>
		/// Saga chapter buttons cloned from m_pSagaIndexSample; ClearSagaViews creates the list
		/// when it is still null.
		/// </summary>
		protected List<SagaIndexView> m_lSagaIndices;
		/// <summary>
		/// Parsed description segments shared by the saga and vanguard layouts; SetSagaIndex,
		/// SetupVanguardAbilities and SetSelectedVanguardAbility index into it, so one of those
		/// layouts must have been built before they run.
		/// </summary>
		protected MTGPQ.Model.DescriptionGenerator.TextData[] m_vDescriptionTextData;

		//////////////////////////////////////////////////////////////////////////
		// SPLIT CARD
		[Header("SplitCard")]
		[SerializeField] protected GameObject m_pCardIcon;
		[SerializeField] protected Image m_pBackManaFill;

		//////////////////////////////////////////////////////////////////////////
		// VANGUARD
		[Header("Vanguard")]
		[SerializeField] protected VanguardIndexView m_pSampleVanguardItemView;
		/// <summary>
		/// Holds the immediate-confirm ability buttons built in full-art layout;
		/// SetSelectedVanguardAbility shows it only for cards on the battlefield.
		/// </summary>
		[SerializeField] protected Transform m_tVanguardInstantCastParent;
		[SerializeField] protected Text m_textVanguardShield;
		/// <summary>
		/// Rewritten with the selected ability's text on every ability selection.
		/// </summary>
		[SerializeField] protected TextMeshProUGUI m_textVanguardDescription;
		[SerializeField] protected GameObject m_pContentPassive;
		[SerializeField] protected GameObject m_pContentVanguardAbility;

		[SerializeField]
		[HideInInspector]
		private List<VanguardIndexView> m_lVanguardIndexViews = new List<VanguardIndexView>();

		/// <summary>
		/// Second pool, parented under m_tVanguardInstantCastParent, whose clicks select and
		/// confirm in one step.
		/// </summary>
		private List<VanguardIndexView> m_lVanguardIndexViewsInstantCast = new List<VanguardIndexView>();

		[SerializeField] protected Button m_buttonVanguardConfirm;
		/// <summary>
		/// Position in m_vDescriptionTextData of the chosen vanguard ability, read back on confirm.
		/// </summary>
		private int m_iSelectedVanguardAbility;

		public abstract CardArt CardArt { get; }
		public abstract CardData GetCardData();
		public abstract bool IsVanguard();
		public abstract MTGPQ.Model.Card GetCard();
		public abstract CardArtData GetCardArtData();

		/// <summary>
		/// Shows the first parsed segment of description. With bPartial false, an unchanged string
		/// returns early, and a new one is stored and clears the saga buttons. With bPartial true
		/// the stored string and the buttons stay as they are, which lets SetSagaIndex show one
		/// chapter without losing the full text.
		/// </summary>
		public void SetDescription(string description, bool bPartial = false)
		{
			if (!bPartial)
			{
				if (m_sTextDescription == description)
				{
					return;
				}
			}

			if (textDescription != null)
			{
				MTGPQ.Model.DescriptionGenerator.TextData[] vFullDescription = MTGPQ.Model.DescriptionGenerator.GetDescriptionLocalizedAdvanced(description);

				// Only segment 0 is displayed here; the other segments are reached through saga or
				// vanguard selection.
				textDescription.text = vFullDescription[0].GetText();
			}

			if (!bPartial)
			{
				m_sTextDescription = description;
				// Saga buttons belong to the old description, so they are destroyed; SetSagaLayout
				// rebuilds them for the new one.
				ClearSagaViews();
			}
		}

		/// <summary>
		/// Virtual; this base writes only the saga title, and only when that text exists.
		/// </summary>
		public virtual void SetTitle(string name)
		{
			if (m_textSagaTitle != null)
			{
				m_textSagaTitle.text = name;

				//Remove space above title for Russian fonts
				string sLocalCode = InitializeLocalizationService.GetLocalCode(SystemLanguage.Russian);
				// The Russian code is converted to the four-character form before comparing with
				// the current locale; the tighter line spacing is only ever set here.
				if (Localization.GetLocale() == Lorrorio.Localization.Data.LocalizationDataUtils.FormatToFourCharsCode(sLocalCode))
				{
					m_textSagaTitle.lineSpacing = -7.5f;
				}
			}
		}

		public void SetFullscreenTitle(string fullscreenTitle)
		{
			if (null != textFullscreenTitle)
			{
				textFullscreenTitle.text = fullscreenTitle;
			}
		}

		/// <summary>
		/// Rebuilds the colour pips from scratch: both roots are emptied, then one prefab instance
		/// per card colour is added under each root that exists. For example, a two-colour card
		/// with both roots assigned gets four instances.
		/// </summary>
		public void SetColor(ManaData manaData)
		{
			List<Color> colors = ManaUtilities.GetCardColors(manaData);

			_colorRoot.DestroyAllChildrenImmediate();
			if (_colorRoot2 != null)
			{
				_colorRoot2.DestroyAllChildrenImmediate();
			}

			Transform[] roots = { _colorRoot, _colorRoot2 };
			foreach (Transform root in roots)
			{
				if (root != null)
				{
					foreach (Color color in colors)
					{
						GameObject obj = Instantiate(_colorPrefab);
						UGUIDeckColorView view = obj.GetComponent<UGUIDeckColorView>();
						view.SetDeckColor(color);
						RectTransform rect = obj.GetComponent<RectTransform>();
						// Passing false keeps the prefab's local layout values instead of keeping
						// its world position.
						rect.SetParent(root, false);
					}
				}
			}

		}

		/// <summary>
		/// Each call adds a new animation instance under the colour root; unlike the escape and
		/// flashback effects, nothing is cached or reused.
		/// </summary>
		public void ShowJumpStartAnimation()
		{
			if (m_pJumpStartAnimationPrefab != null)
			{
				RectTransform pJumpAnimation = Instantiate<RectTransform>(m_pJumpStartAnimationPrefab);

				if (pJumpAnimation != null)
				{
					pJumpAnimation.SetParent(_colorRoot, false);
				}
			}
		}

		/// <summary>
		/// Does nothing without a prefab; otherwise it creates the effect under m_pEscapeParent on
		/// first use and reactivates the cached one afterwards.
		/// </summary>
		public void ShowEscapeAnimation()
		{
			if (m_pEscapePrefab == null)
			{
				return;
			}

			if (pEscapeAnimation != null)
			{
				pEscapeAnimation.gameObject.SetActive(true);
			}
			else
			{
				pEscapeAnimation = Instantiate<RectTransform>(m_pEscapePrefab);

				if (pEscapeAnimation == null)
				{
					return;
				}

				pEscapeAnimation.SetParent(m_pEscapeParent, false);
			}
		}

		/// <summary>
		/// Same caching as ShowEscapeAnimation, but the early return checks the parent field
		/// instead of the prefab.
		/// </summary>
		public void ShowFlashbackAnimation()
		{
			if (m_FlashbackParent == null)
			{
				return;
			}

			if (pFlashbackAnimation != null)
			{
				pFlashbackAnimation.gameObject.SetActive(true);
			}
			else
			{
				pFlashbackAnimation = Instantiate<RectTransform>(m_FlashbackPrefab);

				if (pFlashbackAnimation == null)
				{
					return;
				}

				pFlashbackAnimation.SetParent(m_FlashbackParent, false);
			}
		}

		/// <summary>
		/// Does nothing if the effect was never created.
		/// </summary>
		public void DisableEscapeAnimation()
		{
			if (pEscapeAnimation == null)
			{
				return;
			}

			pEscapeAnimation.gameObject.SetActive(false);
		}

		/// <summary>
		/// Does nothing if the effect was never created.
		/// </summary>
		public void DisableFlashbackAnimation()
		{
			if (pFlashbackAnimation == null)
			{
				return;
			}

			pFlashbackAnimation.gameObject.SetActive(false);
		}

		/// <summary>
		/// Always hides the sprite border and uses the raw-image border. For token cards the loop
		/// looks for the first tag whose conversion gives a series other than Tokens and loads that
		/// series' border instead; if no tag does, the Tokens border is used.
		/// </summary>
		protected void SetMasterpieceBorder(SeriesType eSerie)
		{
			if (null != _masterpieceBorder)
			{
				_masterpieceBorder.gameObject.SetActive(false);
			}

			if (null != _masterpieceBorderRaw)
			{
				_masterpieceBorderRaw.gameObject.SetActive(true);

				if (eSerie == SeriesType.Tokens)
				{
					CardData pCardData = GetCardData();
					foreach (string sTag in pCardData.Tags)
					{
						SeriesType eTagSerie = sTag.ConvertEnum<SeriesType>(eSerie);
						if (eTagSerie != eSerie)
						{
							eSerie = eTagSerie;

							break;
						}
					}
				}

				// The border texture is loaded into the raw image by the factory.
				IconFactory.Instance.LoadMasterpieceBorderForSerie(eSerie, _masterpieceBorderRaw);
			}
		}

		/// <summary>
		/// A masterpiece shows the border and icon and keeps the type icon white. Any other rarity
		/// tints the type icon with the rarity colour and hides every masterpiece part, so a reused
		/// view drops an earlier masterpiece look.
		/// </summary>
		public virtual void SetRarity(SeriesType serie, Rarity rarity)
		{

			if (_rarityIcon != null)
			{
				_rarityIcon.gameObject.SetActive(true);
				_rarityIcon.sprite = IconFactory.Instance.GetSpriteForSerie(serie);
				_rarityIcon.color = IconFactory.Instance.GetRarityColor(rarity);
			}

			if (_typeIcon != null)
			{
				_typeIcon.color = rarity == Rarity.Masterpiece ? UnityEngine.Color.white : IconFactory.Instance.GetRarityColor(rarity);
			}

			if (rarity == Rarity.Masterpiece)
			{
				SetMasterpieceBorder(serie);
				if (null != _masterpieceIcon)
				{
					_masterpieceIcon.gameObject.SetActive(true);
					_masterpieceIcon.sprite = IconFactory.Instance.GetMasterpieceIconForSerie(serie);
				}
			}
			else
			{
				if (null != _masterpieceBorder)
				{
					_masterpieceBorder.gameObject.SetActive(false);
				}
				if (null != _masterpieceBorderRaw)
				{
					_masterpieceBorderRaw.gameObject.SetActive(false);
				}
				if (null != _masterpieceIcon)
				{
					_masterpieceIcon.gameObject.SetActive(false);
				}
			}

			foreach (Image image in _rarityColored)
			{
				image.color = IconFactory.Instance.GetRarityColor(rarity);
			}
		}

		/// <summary>
		/// Creates the selection effect lazily as a child of this card and destroys it on deselect;
		/// repeated selects keep the one instance.
		/// </summary>
		public virtual void SetSelected(bool selected)
		{
			if (selected)
			{
				if (_selector == null)
				{
					VFXFactory factory = VFXFactory.Instance;
					_selector = factory.CreateCreatureSelection().gameObject;
					_selector.transform.SetParent(transform, false);
				}
			}
			else if (_selector != null)
			{
				// Once the effect is destroyed, Unity's null comparison makes the field read as
				// null, so a later select builds a fresh effect.
				Destroy(_selector);
			}
		}

		/// <summary>
		/// Skipped while the background has no texture, which also leaves _currentRect at its
		/// previous value.
		/// </summary>
		protected void SetMaskingSize(Rect rect)
		{
			if (imageBackground.texture != null)
			{
				ArtManager.SetMaskingSize(rect, imageBackground, CardArt.Data.TextureSizeRefType);

				_currentRect = rect;
			}
		}

		/// <summary>
		/// Coroutine that eases the card rect, the art sizer and the mask rect from one state to
		/// another over duration seconds, after delayBeforeAnim. An optional tween group starts at
		/// once and is waited on after the resize. When vArtSize is given, the art sizer goes
		/// toward it instead of toSize, while the card rect still ends at toSize.
		/// </summary>
		protected IEnumerator AnimateSizeChange(Rect from, Rect to, float duration, Vector2 fromSize, Vector2 toSize, TweenGroup tween = null, float delayBeforeAnim = 0.0f, Transform target = null, Vector2? vArtSize = null)
		{
			RectTransform rect = (RectTransform)transform;
			Rect current = new Rect();

			float t = 0;
			float normalizeTime = 0;
			Lorrorio.Interpolate.Function easingFunction = Lorrorio.Interpolate.Ease(easeType);
			if (tween != null)
			{
				if (target != null)
				{
					// Only the first tween parameter is retargeted.
					tween.tweenParameter[0].destinationTarget = target;
				}
				
				// The tween starts before the delay, so it runs during the wait.
				StartCoroutine(tween.PlayGroupForceUpdate());
			}
			yield return new WaitForSeconds(delayBeforeAnim);
			// With a duration of zero the loop body never runs and no size is applied.
			while (t < duration)
			{
				// t is clamped so the last frame lands exactly on duration; for duration 0.5 with
				// 0.2-second frames, t goes 0.2, 0.4, 0.5, giving normalized times 0.4, 0.8, 1.
				t = Mathf.Min(t + Time.deltaTime, duration);
				normalizeTime = t / duration;
				float eased = easingFunction(normalizeTime);

				Vector2 size = new Vector2(fromSize.x + (toSize.x - fromSize.x) * eased, fromSize.y + (toSize.y - fromSize.y) * eased);

				rect.sizeDelta = size + bottomMaskOffset;

				if (vArtSize.HasValue)
				{
					// Starts from the same fromSize but ends at vArtSize; for fromSize (100,100),
					// vArtSize (300,200) and eased 0.5 the art sizer gets (200,150).
					size = new Vector2(fromSize.x + (vArtSize.Value.x - fromSize.x) * eased, fromSize.y + (vArtSize.Value.y - fromSize.y) * eased);
				}
				_backgroundSizer.sizeDelta = size;

				_currentSize = size;

				current.x = from.x + (to.x - from.x) * eased;
				current.y = from.y + (to.y - from.y) * eased;
				current.height = from.height + (to.height - from.height) * eased;
				current.width = from.width + (to.width - from.width) * eased;
				// The mask rect follows the same eased value, one component at a time.
				SetMaskingSize(current);

				yield return null;
			}
			
			if (tween != null)
			{
				while (tween.IsPlaying)
				{
					yield return null;
				}
			}
		}

		/// <summary>
		/// Stores the layout state, builds the saga and vanguard sub-layouts when they apply, then
		/// sends the layout, vanguard flag and current size type to every visibility component.
		/// This method never switches those sub-layouts off; a non-saga layout simply does not
		/// rebuild the saga buttons.
		/// </summary>
		public void SetLayout(TextureSizeType eLayout, bool bVanguard)
		{
			m_eCurrentLayoutTextureType = eLayout;
			m_bCurrentLayoutVanguard = bVanguard;

			if (eLayout == TextureSizeType.Saga)
			{
				SetSagaLayout(true);
			}
			if (bVanguard)
			{
				SetVanguardLayout(true);
			}

			UpdateLayoutVisibiltiyComponents();
			foreach (CardViewLayoutVisibility component in m_vLayoutVisibiltiy)
			{
				component.SetLayout(eLayout, bVanguard, m_eCurrentSizeType);
			}
		}

		/// <summary>
		/// With bForce the cached component array is dropped and searched again.
		/// </summary>
		private void UpdateLayoutVisibiltiyComponents(bool bForce = false)
		{
			if (bForce)
			{
				m_vLayoutVisibiltiy = null;
			}

			if (m_vLayoutVisibiltiy == null)
			{
				m_vLayoutVisibiltiy = GetComponentsInChildren<CardViewLayoutVisibility>(true);
			}
		}

		/// <summary>
		/// Returns to the default texture layout while keeping the vanguard state reported by the
		/// subclass.
		/// </summary>
		protected void ResetCardLayout()
		{
			SetLayout(TextureSizeType.Default, IsVanguard());
		}

		/// <summary>
		/// Full-art cards toggle in place between two layouts instead of opening the fullscreen
		/// view; every other art type, or missing art data, opens the fullscreen view.
		/// </summary>
		public void OnClickArt()
		{
			if (!m_bIgnoreFullscreenArt)
			{
				bool bFlip = true;

				CardArtData pCardArtData = GetCardArtData();
				if (pCardArtData != null)
				{
					if (pCardArtData.TextureSizeRefType == TextureSizeType.FullArt)
					{
						bFlip = false;
						TextureSizeType eLayoutType;
						// A current FullArt layout goes to FullArtDefault; any other current
						// layout, FullArtDefault included, goes to FullArt.
						switch (m_eCurrentLayoutTextureType)
						{
							case TextureSizeType.FullArt:
								{
									eLayoutType = TextureSizeType.FullArtDefault;
								}
								break;
							default:
								{
									eLayoutType = TextureSizeType.FullArt;
								}
								break;
						}

						SetLayout(eLayoutType, m_bCurrentLayoutVanguard);
					}
				}

				if (bFlip)
				{
					ShowFullscreenArtView();
				}
			}
		}

		/// <summary>
		/// Raycasting on the background is switched with the flag, but only when both a fullscreen
		/// prefab and a background exist; otherwise only the flag changes.
		/// </summary>
		public void SetFullscreenArtViewDisabled(bool bDisabled)
		{
			m_bIgnoreFullscreenArt = bDisabled;

			if (m_pFullscreenArtView != null && imageBackground != null)
			{
				if (bDisabled)
				{
					imageBackground.raycastTarget = false;
				}
				else
				{
					imageBackground.raycastTarget = true;
				}
			}
		}

		/// <summary>
		/// Spawns the fullscreen view under this card's parent and animates it from the background
		/// image toward a size chosen by art type. Default gives 512 by 512 times 1.2, which is
		/// 614.4 by 614.4; Saga gives 218.86 by 512 times 1.75, about 383 by 896; FullArt passes
		/// zero; any other type passes 512 by 512.
		/// </summary>
		public void ShowFullscreenArtView()
		{
			if (m_pFullscreenArtView != null)
			{
				CardData pCardData = GetCardData();
				MTGPQ.Data.CardArtData pCardArtData = GetCardArtData();

				if (pCardData != null && pCardArtData != null)
				{
					FullscreenCardArtView pView = Instantiate<FullscreenCardArtView>(m_pFullscreenArtView);
					pView.transform.SetParent(transform.parent, false);

					pView.SetCardData(pCardData, pCardArtData);

					Vector2 vTargetSize;
					switch (pCardArtData.TextureSizeRefType)
					{
						case TextureSizeType.Default:
							{
								vTargetSize = new Vector2(512, 512) * 1.2f;
							}
							break;
						case TextureSizeType.Saga:
							{
								vTargetSize = new Vector2(218.86f, 512) * 1.75f;
							}
							break;
						case TextureSizeType.FullArt:
							{
								vTargetSize = Vector2.zero;
							}
							break;
						default:
							{
								vTargetSize = new Vector2(512, 512);
							}
							break;
					}

					pView.SetAnimationData(imageBackground, vTargetSize);
				}
			}
		}

		/// <summary>
		/// Changes only the canvas group's alpha, so the shield keeps its active state and layout
		/// space from SetShieldCount.
		/// </summary>
		public void SetShieldCountVisibility(bool bVisible)
		{
			CanvasGroup pCanvasGroup = m_pShieldContent.GetComponent<CanvasGroup>();

			if (pCanvasGroup != null)
			{
				if (bVisible)
				{
					pCanvasGroup.alpha = 1f;
				}
				else
				{
					pCanvasGroup.alpha = 0f;
				}
			}
		}

		/// <summary>
		/// The shield block is active when there is at least one shield or the card is
		/// indestructible. The text shows ∞ for indestructible whatever the count, the count when
		/// positive, and is empty otherwise; count 0 without indestructibility hides the block and
		/// clears the text. The vanguard shield text shows the raw count, zero included.
		/// </summary>
		public void SetShieldCount(int iCount, bool bIndestructable)
		{
			if (m_pShieldContent != null)
			{
				m_pShieldContent.SetActive(iCount > 0 || bIndestructable);
			}

			if (m_textShieldCount != null)
			{
				string sText = null;

				if (bIndestructable)
				{
					sText = string.Format("{0}", "∞");
				}
				else if (iCount > 0)
				{
					sText = string.Format("{0}", iCount);
				}
				else
				{
					sText = string.Empty;
				}

				m_textShieldCount.text = sText;
			}

			if (m_textVanguardShield != null && IsVanguard())
			{
				m_textVanguardShield.text = string.Format("{0}", iCount);
			}
		}

		/// <summary>
		/// Uses the bound model card's ability card data when a model card exists, falling back to
		/// the view's card data. With bNoTarget the icon gets the no-target colour and sprite for
		/// the card types; otherwise it goes back to the normal type sprite, tinted as in
		/// SetRarity.
		/// </summary>
		protected void SetHasTargetIcon(Image pTypeIcon, bool bNoTarget)
		{
			CardData pCardData = null;
			if (GetCard() != null)
			{
				pCardData = GetCard().GetAbilityCard().Data;
			}
			else
			{
				pCardData = GetCardData();
			}

			if (pCardData != null)
			{
				if (bNoTarget)
				{
					pTypeIcon.color = Constants.kNoTargetColor;
					pTypeIcon.sprite = IconFactory.Instance.GetNoTargetIcon(pCardData.Types);
				}
				else
				{
					pTypeIcon.color = pCardData.Rarity == Rarity.Masterpiece ? UnityEngine.Color.white : IconFactory.Instance.GetRarityColor(pCardData.Rarity);
					Sprite pSprite = IconFactory.Instance.GetCardTypeIcon(pCardData.Types, pCardData.Rarity);
					pTypeIcon.sprite = pSprite;
				}
			}
		}

		public void SetCloseAction(Action delCloseAction)
		{
			m_delCloseAction = delCloseAction;
		}

		/// <summary>
		/// Does nothing when no close action was set.
		/// </summary>
		public void DoCloseAction()
		{
			if (m_delCloseAction != null)
			{
				m_delCloseAction();
			}
		}

		/// <summary>
		/// Full-art layouts send the art to its own reference size, apart from the card size; other
		/// layouts return a null art size, so AnimateSizeChange sizes the art sizer like the card.
		/// </summary>
		protected void GetPreviewSizes(out Vector2? vArtSize, out Vector2 vTargetSize)
		{
			if (m_eCurrentLayoutTextureType == TextureSizeType.FullArt)
			{
				vArtSize = Constants.kPreviewReferenceFullArt;
				vTargetSize = Constants.kPreviewReferenceFullArtCard;
			}
			else
			{
				vArtSize = null;
				vTargetSize = Constants.kPreviewReference;
			}
		}

		protected void SetSizeType(SizeType eSizeType)
		{
			m_eCurrentSizeType = eSizeType;
		}

		/// <summary>
		/// Sets the number or variant on one evergreen icon. Live card values are used only when
		/// both a model card and an effect are passed; otherwise static card data is read. Converge
		/// and Generic need the live effect and cast it to their concrete effect class, so passing
		/// another effect type throws InvalidCastException.
		/// </summary>
		protected void SetupEvergreen(UGUIEvergreenIconView pEvergreenView, ManaData pCardManaData, CardData pCardData, EvergreenType evergreenType, MTGPQ.Model.Card pCard = null, MTGPQ.Effects.IEvergreenBase pEffect = null)
		{
			bool bIsEffectValid = pCard != null && pEffect != null;

			if (evergreenType == EvergreenType.Awaken)
			{
				int iCost = pCardManaData.Awaken;
				int iAccumulated = bIsEffectValid ? pCard.Mana.Accumulated.Awaken : 0;

				// Remaining cost is clamped to 0 through cost; cost 5 with 2 accumulated shows 3,
				// and with 7 accumulated shows 0.
				int iScythe = Mathf.Clamp(iCost - iAccumulated, 0, iCost);

				pEvergreenView.SetIconNumber(iScythe);
			}

			if (evergreenType == EvergreenType.Convoke)
			{
				if (bIsEffectValid)
				{
					// Live convoke cost comes from the card's ConvokeEffect component; if there is
					// none, the icon number is left unchanged.
					MTGPQ.Effects.ConvokeEffect convokeEffect = pCard.GetComponent<MTGPQ.Effects.ConvokeEffect>();
					if (convokeEffect != null)
					{
						int iCost = convokeEffect.Cost;
						pEvergreenView.SetIconNumber(iCost);
					}
				}
				else
				{
					int iCost = pCardData.ConvokeCost;
					pEvergreenView.SetIconNumber(iCost);
				}
			}

			if (evergreenType == EvergreenType.HasStoredMana)
			{
				int iCost = pCardManaData.StoredMana;
				int iAccumulated = bIsEffectValid ? pCard.Mana.Accumulated.StoredMana : 0;

				// Same clamped remaining-cost rule as Awaken, applied to stored mana.
				int iInsects = Mathf.Clamp(iCost - iAccumulated, 0, iCost);

				pEvergreenView.SetIconNumber(iInsects);
			}

			if (bIsEffectValid && evergreenType == EvergreenType.Converge)
			{
				MTGPQ.Effects.Converge converge = (MTGPQ.Effects.Converge)pEffect;
				pEvergreenView.SetIconNumber(converge.ColorsCount);
			}

			if (GameUtility.IsFlippingEvergreen(evergreenType))
			{
				// The alternate icon is used for the back face of a double-sided card.
				pEvergreenView.ActivateIconVariant(pCardData.TransformType == CardTransformType.DoubleSidedBack);
			}

			if (evergreenType == EvergreenType.Escape)
			{
				pEvergreenView.SetIconNumber(pCardData.GraveyardGems);
			}

			if (evergreenType == EvergreenType.Buried)
			{
				pEvergreenView.SetIconNumber(pCardData.BuriedCost);
			}

			if (bIsEffectValid && evergreenType == EvergreenType.Generic)
			{
				MTGPQ.Effects.GenericEvergreen genericEvergreen = (MTGPQ.Effects.GenericEvergreen)pEffect;
				// Generic effects set the localization prefix and no number.
				pEvergreenView.LocalizationPrefix = genericEvergreen.Prefix;
			}
		}

		//////////////////////////////////////////////////////////////////////////
		// EXP
		public void SetExpContentVisible(bool bVisible)
		{
			if (m_pContentExp != null)
			{
				m_pContentExp.SetActive(bVisible);
			}
		}

		/// <summary>
		/// Nothing changes unless the gained-exp text exists. A positive amount fills the localized
		/// format with it; zero or negative hides the block but leaves the old text.
		/// </summary>
		public void SetExpGained(int iAmount)
		{
			if (m_textGainedExp != null)
			{
				if (iAmount > 0)
				{
					if (m_pContentGainedExp != null)
					{
						m_pContentGainedExp.gameObject.SetActive(true);
					}

					m_textGainedExp.text = string.Format(Localization.GetString("PlayerProgress_ExpProgress"), iAmount);
				}
				else
				{
					if (m_pContentGainedExp != null)
					{
						m_pContentGainedExp.gameObject.SetActive(false);
					}
				}
			}
		}

		public void SetExpAmount(float fCurrent, int iTotal)
		{
			// Fill is the share of the total reached; 30 of 120 gives 0.25.
			float fTarget = fCurrent / iTotal;

			if (m_imageExpFill != null)
			{
				m_imageExpFill.fillAmount = fTarget;
			}
		}

		public void SetStatsVisible(bool bVisible)
		{
			if (m_pContentStats != null)
			{
				m_pContentStats.SetActive(bVisible);
			}
		}

		/// <summary>
		/// Returns the mastered tween group only when it is shown with a tween and has one, so
		/// callers can wait on it; otherwise null.
		/// </summary>
		public TweenGroup SetMasteredContentVisible(bool bVisible, bool bWithTween = false)
		{
			TweenGroup pTween = null;

			if (m_pContentMastered != null)
			{
				m_pContentMastered.SetActive(bVisible);

				if (bVisible && bWithTween)
				{
					pTween = m_pContentMastered.GetComponent<TweenGroup>();
					if (pTween != null)
					{
						pTween.PlayGroup();
					}
				}
			}

			return pTween;
		}

		/// <summary>
		/// Returns null here, so SetMana shows the static cost unless a subclass returns a model
		/// card.
		/// </summary>
		protected virtual System.Object GetSelectionItemData()
		{
			return null;
		}

		/// <summary>
		/// Without a model card, shows the cost passed in. With one, shows the mana still missing
		/// and hides the cost badges once nothing is missing, then checks targeting: a fully
		/// charged card with a valid target turns the full state on, and one without gets the
		/// no-target type icon. Example: cost 6 with 4 accumulated shows 2 and a fill of about
		/// 0.67.
		/// </summary>
		protected virtual void SetMana(ManaData manaCost)
		{
			MTGPQ.Model.Card pCard = GetSelectionItemData() as MTGPQ.Model.Card;

			float fCmc = ManaUtilities.GetCMC(manaCost);
			string sManaText = string.Empty;

			bool bMaxMana = false;
			bool bHasNoTarget = false;

			if (pCard != null)
			{
				// The live card's cost replaces the manaCost argument.
				fCmc = ManaUtilities.GetCMC(pCard.Mana.Cost);
				float fCmcAccumulated = ManaUtilities.GetCMC(pCard.Mana.Accumulated);

				float fManaAmountForCasting = fCmc - fCmcAccumulated;

				bool bManaCost = true;
				if (fManaAmountForCasting <= 0)
				{
					bManaCost = true;
				}
				else
				{
					bManaCost = false;
					sManaText = fManaAmountForCasting.ToString();
				}

				if (_manaCost != null)
				{
					// The badge's parent object is toggled, so the whole badge hides when the cost
					// is paid.
					_manaCost.transform.parent.gameObject.SetActive(!bManaCost);
				}

				if (_manaText != null)
				{
					_manaText.transform.parent.gameObject.SetActive(!bManaCost);
				}

				if (bManaCost)
				{
					// Target validity is recomputed before HasValidTarget is read.
					pCard.Controller.CardController.CheckValidTarget(pCard);
					if (!pCard.Castable.HasValidTarget)
					{
						bMaxMana = false;
						bHasNoTarget = true;
					}
					else
					{
						bMaxMana = true;
					}
				}
				else
				{
					bMaxMana = false;
				}

				if (m_imageManaFill != null)
				{
					float fFill = fCmcAccumulated / fCmc;
					m_imageManaFill.fillAmount = fFill;
				}
			}
			else
			{
				sManaText = fCmc.ToString();
				bMaxMana = false;
			}

			// Empty text, as for a fully charged card, leaves the previous cost text in place
			// behind the hidden badges.
			if (!string.IsNullOrEmpty(sManaText))
			{
				if (_manaText != null)
				{
					_manaText.text = sManaText;
				}

				// Unity's object truth test also treats a destroyed component as absent.
				if (_manaCost)
				{
					_manaCost.text = sManaText;
				}
			}

			if (m_pContentManaFull != null)
			{
				m_pContentManaFull.SetActive(bMaxMana);
			}

			if (bHasNoTarget)
			{
				// The icon swap is deferred to the end of the frame, so it runs after the rest of
				// this frame's updates.
				Scheduler.Execute(() =>
				{
					SetHasTargetIcon(_typeIcon, true);
				},
				new WaitForEndOfFrame());
			}
		}

		//////////////////////////////////////////////////////////////////////////
		// SAGA
		private bool CreateSagaIndexView(int iAmount)
		{
			// Rebuilds the saga buttons only when the count differs from the current list, and
			// returns whether it rebuilt. An equal count keeps the existing buttons and their
			// selection. Without a sample the list is only cleared and stays empty.
			bool bCreated = true;
			if (m_lSagaIndices != null && m_lSagaIndices.Count == iAmount)
			{
				bCreated = false;
			}

			if (bCreated)
			{
				ClearSagaViews();

				if (m_pSagaIndexSample != null)
				{
					Transform pParent = m_pSagaIndexSample.transform.parent;
					for (int i = 0; i < iAmount; ++i)
					{
						SagaIndexView pView = Instantiate(m_pSagaIndexSample);
						pView.transform.SetParent(pParent, false);
						pView.gameObject.SetActive(true);

						m_lSagaIndices.Add(pView);
					}
				}
			}

			return bCreated;
		}

		/// <summary>
		/// Destroys every saga button and empties the list, or creates the list on first use;
		/// entries already destroyed are skipped.
		/// </summary>
		private void ClearSagaViews()
		{
			if (m_lSagaIndices != null)
			{
				for (int i = 0; i < m_lSagaIndices.Count; ++i)
				{
					if (m_lSagaIndices[i] != null)
					{
						Destroy(m_lSagaIndices[i].gameObject);
					}
				}
				// Cleared right away, so new buttons can be added in the same frame.
				m_lSagaIndices.Clear();
			}
			else
			{
				m_lSagaIndices = new List<SagaIndexView>();
			}
		}

		/// <summary>
		/// Parses the stored description, makes one button per segment, labels each button with its
		/// chapter numbers joined by '-' and wires its click to select that chapter. Segments
		/// without chapter numbers get hidden buttons. With no description stored yet it retries
		/// through the scheduler; disabling passes the stored description back to SetDescription.
		/// </summary>
		protected virtual void SetSagaLayout(bool bEnabled)
		{
			if (m_pSagaIndexSample == null)
			{
				return;
			}

			// The sample is only a template for clones and stays hidden.
			m_pSagaIndexSample.gameObject.SetActive(false);

			if (bEnabled)
			{
				string sDescription = m_sTextDescription;
				if (sDescription != null)
				{
					MTGPQ.Model.DescriptionGenerator.TextData[] vFullDescription = MTGPQ.Model.DescriptionGenerator.GetDescriptionLocalizedAdvanced(sDescription);
					m_vDescriptionTextData = vFullDescription;

					bool bIndexViewCreated = CreateSagaIndexView(vFullDescription.Length);

					int? iFirstActivableIndex = null;

					for (int i = 0; i < vFullDescription.Length; ++i)
					{
						var data = vFullDescription[i];
						// Buttons line up with segments by position because CreateSagaIndexView
						// was just sized to the segment count.
						SagaIndexView pIndexView = m_lSagaIndices[i];

						int[] arrSagaIndex = data.GetSagaValue();
						if (arrSagaIndex == null)
						{
							if (i == 0 && vFullDescription.Length == 0)
							{
								arrSagaIndex = new int[] { 1 };
								Debug.LogWarning("Saga should have more than 1 description!");
								iFirstActivableIndex = 0;
							}
							else
							{
								pIndexView.gameObject.SetActive(false);
							}
							continue;
						}

						if (iFirstActivableIndex == null)
						{
							iFirstActivableIndex = i;
						}

						string sTitle = MTGPQ.Model.DescriptionGenerator.DecimalArrayToRomanNumber("-", arrSagaIndex);
						pIndexView.SetTitle(sTitle);
						// The click selects by the segment's first chapter number; for chapters
						// {2,3} a click calls SetSagaIndex(2).
						pIndexView.SetClickListener(CreateCallToActionCallback(arrSagaIndex[0]));
					}

					// The first selection happens only after a fresh rebuild, so a rerun with the
					// same segment count keeps the current selection; the value passed is the
					// position of the first segment that has chapter numbers.
					if (bIndexViewCreated && iFirstActivableIndex != null)
					{
						SetSagaIndex(iFirstActivableIndex.Value);
					}
				}
				else
				{
					// Runs again through the scheduler until SetDescription has stored text.
					Scheduler.Execute(() =>
					{
						SetSagaLayout(true);
					});
				}
			}
			else
			{
				SetDescription(m_sTextDescription);
			}
		}

		/// <summary>
		/// Each button gets its own closure over iIndex.
		/// </summary>
		private UnityAction CreateCallToActionCallback(int iIndex)
		{
			return () =>
			{
				SetSagaIndex(iIndex);
			};
		}

		/// <summary>
		/// Treats the argument as a chapter number, shows the first segment that contains it with
		/// its chapters joined by ',' and ' - ' before the text, and highlights that segment's
		/// button. If no segment holds the chapter, the number is used as a segment position, and
		/// an out-of-range value does nothing. For segments [intro, {1}, {2,3}], chapter 3 selects
		/// segment 2.
		/// </summary>
		public virtual void SetSagaIndex(int iSagaIndex)
		{
			int iDescriptionIndex = iSagaIndex;
			for (int i = 0; i < m_vDescriptionTextData.Length; ++i)
			{
				if (m_vDescriptionTextData[i].HasSaga(iSagaIndex))
				{
					iDescriptionIndex = i;
					break;
				}
			}

			if (iDescriptionIndex < 0 || iDescriptionIndex >= m_vDescriptionTextData.Length)
			{
				return;
			}

			MTGPQ.Model.DescriptionGenerator.TextData data = m_vDescriptionTextData[iDescriptionIndex];

			string sText = m_vDescriptionTextData[iDescriptionIndex].GetText();
			int[] arrSagaIndex = data.GetSagaValue();
			if (arrSagaIndex != null)
			{
				string sTitle = MTGPQ.Model.DescriptionGenerator.DecimalArrayToRomanNumber(",", arrSagaIndex);
				sText = string.Format("{0} - {1}", sTitle, sText);
			}

			// Partial mode keeps the full description stored and the saga buttons in place.
			SetDescription(sText, true);

			for (int i = 0; i < m_lSagaIndices.Count; ++i)
			{
				SagaIndexView pIndexView = m_lSagaIndices[i];
				if (pIndexView != null)
				{
					pIndexView.SetSelected(iDescriptionIndex == i);
				}
			}
		}

		//////////////////////////////////////////////////////////////////////////
		// SPLIT CARD
		public void SetManaBack(ManaData accumulated, ManaData cost, bool bAnimateModifyCost = false)
		{
			// Fill is 1 minus remaining over cost, where remaining is the cost's converted value
			// minus the sum of the six accumulated colours, floored at 0. Cost 4 with 3
			// accumulated gives 0.75, and with 5 accumulated gives 1. With no cost the fill is 0
			// and the icon keeps full scale; with a cost the icon is scaled to 0.85. accumulated
			// is read whenever cost is non-null.
			if (m_pBackManaFill != null)
			{
				float fFillAmount = 0.0f;

				if (cost != null)
				{
					float fCost = ManaUtilities.GetCMC(cost);
					float fRemaining = 0.0f;

					fRemaining = fCost - (accumulated.Colorless + accumulated.Green + accumulated.Blue + accumulated.Black + accumulated.Red + accumulated.White);
					if (fRemaining < 0.0f)
					{
						fRemaining = 0.0f;
					}

					fFillAmount = 1.0f - (fRemaining / fCost);
				}

				m_pBackManaFill.fillAmount = fFillAmount;
			}

			if (m_pCardIcon != null)
			{
				Vector3 vTargetScale;

				if (cost != null)
				{
					vTargetScale = Vector3.one * 0.85f;
				}
				else
				{
					vTargetScale = Vector3.one;
				}

				m_pCardIcon.transform.localScale = vTargetScale;
			}
		}

		/// <summary>
		/// Grows the pool to iAmount by cloning the sample under tParent, or under the sample's
		/// parent when none is given, and hides entries beyond iAmount. It never activates entries;
		/// SetupVanguardAbilities does. Without a sample nothing happens, so the list can stay
		/// shorter than iAmount.
		/// </summary>
		protected void SetVanguardIndices(int iAmount, VanguardIndexView pSample, List<VanguardIndexView> lTargetList, Transform tParent = null)
		{
			if (pSample != null)
			{
				pSample.gameObject.SetActive(false);

				if (lTargetList.Count < iAmount)
				{
					if (tParent == null)
					{
						tParent = pSample.transform.parent;
					}

					for (int i = lTargetList.Count; i < iAmount; ++i)
					{
						VanguardIndexView pView = Instantiate(pSample);
						pView.transform.SetParent(tParent, false);

						lTargetList.Add(pView);
					}
				}

				for (int i = iAmount; i < lTargetList.Count; ++i)
				{
					lTargetList[i].gameObject.SetActive(false);
				}
			}
		}

		/// <summary>
		/// Parses the stored description into ability segments, sizes and wires the card-body
		/// buttons and selects the first ability. In full-art layout with an instant-cast parent it
		/// also builds the second set, whose clicks confirm at once and which all start unselected.
		/// With no description stored yet it retries through the scheduler.
		/// </summary>
		protected void SetVanguardLayout(bool bEnabled)
		{
			if (m_pContentVanguardAbility != null)
			{
				m_pContentVanguardAbility.SetActive(false);
			}

			if (bEnabled)
			{
				string sDescription = m_sTextDescription;
				CardData pCardData = GetCardData();

				if (sDescription != null)
				{
					m_vDescriptionTextData = MTGPQ.Model.DescriptionGenerator.GetDescriptionLocalizedAdvanced(sDescription);
					int iCount = m_vDescriptionTextData.Length;

					SetVanguardIndices(iCount, m_pSampleVanguardItemView, m_lVanguardIndexViews);
					// Setup is skipped when the pool could not reach the segment count, as with no
					// sample, which keeps indexing by segment in range.
					if (iCount <= m_lVanguardIndexViews.Count)
					{
						SetupVanguardAbilities(m_lVanguardIndexViews, false);

						SetSelectedVanguardAbility(0);

						if (m_eCurrentLayoutTextureType == TextureSizeType.FullArt && m_tVanguardInstantCastParent != null)
						{
							SetVanguardIndices(iCount, m_pSampleVanguardItemView, m_lVanguardIndexViewsInstantCast, m_tVanguardInstantCastParent);
							SetupVanguardAbilities(m_lVanguardIndexViewsInstantCast, true);

							foreach (VanguardIndexView vIndex in m_lVanguardIndexViewsInstantCast)
							{
								if (vIndex != null)
								{
									vIndex.SetSelected(false);
								}
							}
						}
					}
				}
				else
				{
					Scheduler.Execute(() =>
					{
						SetVanguardLayout(true);
					});
				}
			}
		}

		/// <summary>
		/// For each segment, sets the ability type and a title with the shield cost read from the
		/// card's preprocessed data (neutral abilities always show 0), activates the view and wires
		/// its click. Passive abilities only select; other types go through
		/// CreateCallToActionCallbackVanguard, which also tells the tutorial and, for the
		/// instant-cast set, confirms.
		/// </summary>
		protected void SetupVanguardAbilities(List<VanguardIndexView> lVanguardIndexViews, bool bInstantCast)
		{
			int iAmount = m_vDescriptionTextData.Length;
			CardData pCardData = GetCardData();

			for (int i = 0; i < iAmount; ++i)
			{
				MTGPQ.Model.DescriptionGenerator.TextData pData = m_vDescriptionTextData[i];
				VanguardIndexView pView = lVanguardIndexViews[i];
				MTGPQ.Model.DescriptionGenerator.TextType eTextType = pData.GetTextType();
				pView.SetVanguardType(eTextType);

				int iShieldChange = 0;
				if (pCardData != null)
				{
					// The key is built from the segment position; segment 2 reads
					// VanguardShieldModify2, and a missing value gives 0.
					iShieldChange = pCardData.GetPreProcessedDataInt("VanguardShieldModify" + i, 0);
				}

				if (eTextType == MTGPQ.Model.DescriptionGenerator.TextType.AbilityNeutral)
				{
					pView.SetTitle("0");
				}
				else
				{
					pView.SetTitle(GameUtility.GetVanguardShieldCostDisplay(iShieldChange, string.Empty));
				}

				pView.gameObject.SetActive(true);

				if (eTextType == MTGPQ.Model.DescriptionGenerator.TextType.AbilityPassive)
				{
					// Copied to a local so each closure keeps its own index instead of sharing the
					// loop variable.
					int iArrayValue = i;
					pView.SetClickListener(() =>
					{
						SetSelectedVanguardAbility(iArrayValue);
					});
				}
				else
				{
					pView.SetClickListener(CreateCallToActionCallbackVanguard(i, bInstantCast));
				}
			}
		}

		private UnityAction CreateCallToActionCallbackVanguard(int iIndex, bool bInstantCast = false)
		{
			return () =>
			{
				SetSelectedVanguardAbility(iIndex);

				if (TutorialController.Instance != null)
				{
					// The tutorial coroutine is started only when Prime returns true.
					CoreTask task = CoreTask.Wrap(TutorialController.Instance.OnSelectCardAbility(GetCard()));
					if (task.Prime())
					{
						StartCoroutine(task);
					}
				}

				if (bInstantCast)
				{
					// Instant-cast buttons confirm right after selection, using the index just
					// stored.
					OnClickVanguardActionConfirm();
				}
			};
		}

		public int GetSelectedVanguardAbility()
		{
			return m_iSelectedVanguardAbility;
		}

		/// <summary>
		/// Stores the index, highlights the matching card-body button and shows its text. On the
		/// battlefield it also tells the model card, previews the shield total after the change,
		/// and for plus, minus and neutral abilities shows a confirm block whose button is
		/// interactable only for an enabled card with a valid target. Off the battlefield the
		/// confirm block and instant-cast buttons are hidden.
		/// </summary>
		public void SetSelectedVanguardAbility(int iAbilityIndex)
		{
			bool bShowConfirmationAction = false;
			bool bButtonInteractable = true;
			bool bShowInstantCast = false;

			this.m_iSelectedVanguardAbility = iAbilityIndex;
			for (int i = 0; i < m_lVanguardIndexViews.Count; ++i)
			{
				VanguardIndexView pView = m_lVanguardIndexViews[i];
				pView.SetSelected(i == iAbilityIndex);
			}

			// The index must be within the parsed segments.
			MTGPQ.Model.DescriptionGenerator.TextData m_pData = m_vDescriptionTextData[iAbilityIndex];
			m_textVanguardDescription.text = m_pData.GetText();

			if (m_pContentPassive != null)
			{
				m_pContentPassive.SetActive(false);
			}

			MTGPQ.Model.Card pCard = GetCard();
			if (pCard != null && pCard.Location == LocationType.Battlefield)
			{
				pCard.SetSelectedAbilityIndex(iAbilityIndex);

				int iShieldModify = pCard.Data.GetPreProcessedDataInt("VanguardShieldModify" + iAbilityIndex, 0);
				int iCurrentShield = pCard.GetComponent<MTGPQ.Model.Stats>().SupportShield;

				// Preview total: a shield of 2 with a change of -3 shows -1 in red; a positive
				// change shows green, zero white.
				int iTargetShield = iCurrentShield + iShieldModify;

				if (m_textVanguardShield != null)
				{
					m_textVanguardShield.text = iTargetShield.ToString();
					if (iShieldModify > 0)
					{
						m_textVanguardShield.color = ManaUtilities.Green;
					}
					else if (iShieldModify < 0)
					{
						m_textVanguardShield.color = ManaUtilities.Red;
					}
					else
					{
						m_textVanguardShield.color = UnityEngine.Color.white;
					}
				}

				MTGPQ.Model.DescriptionGenerator.TextType pType = m_pData.GetTextType();
				if (pType == MTGPQ.Model.DescriptionGenerator.TextType.AbilityMinus || pType == MTGPQ.Model.DescriptionGenerator.TextType.AbilityPlus || pType == MTGPQ.Model.DescriptionGenerator.TextType.AbilityNeutral)
				{
					bShowConfirmationAction = true;

					bool bCanActivateAbility = true;
					if (bCanActivateAbility && pCard.IsDisabled)
					{
						bCanActivateAbility = false;
					}

					if (bCanActivateAbility)
					{
						bCanActivateAbility = pCard.Controller.CardController.HasValidTarget(pCard, TriggerType.OnCardAbilityActivated, iAbilityIndex);
					}

					if (bCanActivateAbility)
					{
						bButtonInteractable = true;
					}
					else
					{
						bButtonInteractable = false;
					}
				}

				// Only the current player's own cards get the confirm block.
				if (pCard.Controller != GameController.Instance.GetCurrentPlayerController())
				{
					bShowConfirmationAction = false;
				}

				bShowInstantCast = true;
			}

			if (m_pContentVanguardAbility != null)
			{
				m_pContentVanguardAbility.SetActive(bShowConfirmationAction);
			}

			if (m_buttonVanguardConfirm != null)
			{
				m_buttonVanguardConfirm.interactable = bButtonInteractable;
			}

			if (m_tVanguardInstantCastParent != null)
			{
				m_tVanguardInstantCastParent.gameObject.SetActive(bShowInstantCast);
			}
		}

		/// <summary>
		/// Cancel only closes the view.
		/// </summary>
		public void OnClickVanguardActionCancel()
		{
			DoCloseAction();
		}

		/// <summary>
		/// Activates only if the shield after the change stays at zero or above. A shield of 2 with
		/// a change of -3 gives -1, so a red warning toast is shown for 3.5 seconds instead. On
		/// success it activates the ability, closes the view, then records the input by card id and
		/// ability index.
		/// </summary>
		public void OnClickVanguardActionConfirm()
		{
			MTGPQ.Model.Card pCard = GetCard();

			if (pCard != null)
			{
				bool bCanActivateAbility = false;
				int iAbilityIndex = GetSelectedVanguardAbility();

				int iShieldModify = pCard.Data.GetPreProcessedDataInt("VanguardShieldModify" + iAbilityIndex, 0);
				int iCurrentShield = pCard.GetComponent<MTGPQ.Model.Stats>().SupportShield;

				int iTargetShield = iCurrentShield + iShieldModify;
				if (iTargetShield >= 0)
				{
					bCanActivateAbility = true;
				}
				else
				{
					bCanActivateAbility = false;
				}

				if (bCanActivateAbility)
				{
					pCard.Controller.CardController.DoActivateCardAbility(pCard, iAbilityIndex);
					DoCloseAction();

					pCard.Controller.GetInputRecorder().CardAbility(pCard.Id, iAbilityIndex);
				}
				else
				{
					RenrenorColor pWarningColor = new RenrenorColor(ManaUtilities.Red);
					string sRedOrTransparentColor = pWarningColor.ToHex();

					// The colour tag tints the localized warning red.
					string sToastMessage = string.Format("<color=#{0}>{1}", sRedOrTransparentColor, Localization.GetString("General_Shield_Warning"));
					ApplicationContextProxy.Toast.ShowToast(sToastMessage, 3.5f, UIToast.ToastPosition.Middle);
				}
			}
		}
	}
}
