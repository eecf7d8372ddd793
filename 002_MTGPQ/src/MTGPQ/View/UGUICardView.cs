// Plain stand-in of a card's view (no prefab, art or animation here): a BaseCardView whose setters write the texts a prefab would give it and keep what else its controllers set; it keeps the card it shows, so that its auto-cast toggle reaches the card.
using System.Collections;
using System.Collections.Generic;
using MTGPQ.Data;
using MTGPQ.Effects;
using MTGPQ.Events;
using MTGPQ.Model;
using MTGPQ.Utilities;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace MTGPQ.View
{
	public class UGUICardView : BaseCardView
	{
		[SerializeField] protected TextMeshProUGUI _textTitle;
		[SerializeField] protected TextMeshProUGUI _textPower;
		[SerializeField] protected TextMeshProUGUI _textToughness;
		[SerializeField] protected Button _transformButton;
		[SerializeField] protected Button _exileButton;

		private CardArt m_pCardArt;

		public Card Card { get; set; }

		public ICardEventDispatcher cardEventDispatcher { get; set; }
		public IFullscreenEventDispatcher fullscreenDispatcher { get; set; }

		public string PlayerId { get; private set; }
		public bool IsVisible { get; private set; }
		public bool IsCastable { get; private set; }
		public bool IsReadyToCast { get; private set; }
		public bool IsPreviewShown { get; private set; }
		public List<CardType> Types { get; private set; }
		public List<IEvergreenBase> EffectIcons { get; private set; }

		public string cardId
		{
			get
			{
				return Card != null ? Card.Id : null;
			}
		}

		public Button TransformButton
		{
			get
			{
				return _transformButton;
			}
		}

		public override CardArt CardArt
		{
			get
			{
				return m_pCardArt;
			}
		}

		public override CardData GetCardData()
		{
			return Card != null ? Card.Data : null;
		}

		public override bool IsVanguard()
		{
			return Card != null && Card.IsVanguard();
		}

		public override Card GetCard()
		{
			return Card;
		}

		public override CardArtData GetCardArtData()
		{
			return m_pCardArt != null ? m_pCardArt.Data : null;
		}

		protected override System.Object GetSelectionItemData()
		{
			return Card;
		}

		public void SetCard(Card pCard)
		{
			Card = pCard;
		}

		public void SetPlayerId(string sPlayerId)
		{
			PlayerId = sPlayerId;
		}

		// A hidden card shows its back
		public void SetVisible(bool bVisible)
		{
			IsVisible = bVisible;
		}

		public override void SetTitle(string name)
		{
			base.SetTitle(name);

			if (_textTitle != null)
			{
				_textTitle.text = name;
			}
		}

		public void SetTypes(List<CardType> lTypes)
		{
			Types = lTypes;
		}

		public void SetCardArt(CardArt pCardArt)
		{
			m_pCardArt = pCardArt;
		}

		// The card's art in its frame: no art is loaded here
		public void SetBackground(CardArtData pCardArtData, CardData pCardData)
		{
		}

		// The mana still to pay (the cost when no card is in play); a modified cost shows red when raised, green when lowered (-1: not modified)
		public void SetMana(ManaData pAccumulated, ManaData pCost, bool bAnimateModifyCost, int iCostModifiedPositive)
		{
			SetMana(pCost);

			if (_manaText != null && iCostModifiedPositive >= 0)
			{
				_manaText.color = iCostModifiedPositive > 0 ? ManaUtilities.Red : ManaUtilities.Green;
			}
		}

		public void SetPowerToughness(Stats pStats)
		{
			if (_textPower != null)
			{
				_textPower.text = pStats.CurrentPower.ToString();
			}

			if (_textToughness != null)
			{
				_textToughness.text = pStats.CurrentToughness.ToString();
			}
		}

		public void SetCastable(bool bCastable)
		{
			IsCastable = bCastable;
		}

		public void SetReadyToCast(bool bReadyToCast)
		{
			IsReadyToCast = bReadyToCast;
		}

		public void SetEffectIcons(List<IEvergreenBase> lEffects)
		{
			EffectIcons = lEffects;
		}

		public void SetPreviewShown(bool bShown)
		{
			IsPreviewShown = bShown;
		}

		public void SetToPreviewSize()
		{
			SetSizeType(SizeType.Preview);
		}

		// Nothing is moved or resized over time here
		public IEnumerator GoToPreviewSizeAndWait(Transform tCenter)
		{
			SetToPreviewSize();
			yield break;
		}

		public IEnumerator GoToHandSizeAndWait(Transform tParent, Vector2 vPosition)
		{
			SetSizeType(SizeType.Hand);
			yield break;
		}

		// The preview's centre button: not drawn here
		public void OnHideCenterButton()
		{
		}

		// The card shown from a planeswalker's state view: no hand's button to turn off here
		public void SetPlaneswalkerStateView()
		{
		}

		// The transform button shows on a double-sided card
		public void UpdateTransformButtonVisibility(Card pCard)
		{
			SetTransformButtonVisibility(pCard.GetComponent<DoubleSidedBase>() != null || !string.IsNullOrEmpty(pCard.Data.TransformId));
		}

		public void SetTransformButtonVisibility(bool bVisible)
		{
			if (_transformButton != null)
			{
				_transformButton.gameObject.SetActive(bVisible);
			}
		}

		public void SetExileButtonVisibility(bool bVisible)
		{
			if (_exileButton != null)
			{
				_exileButton.gameObject.SetActive(bVisible);
			}
		}

		// The card's button that turns its automatic casting on or off
		public void OnAutoCastToggle()
		{
			if (Card != null)
			{
				Card.Controller.GetInputRecorder().ToggleDisableCard(Card.Id);
				Card.Castable.AutoCastEnabled = !Card.Castable.AutoCastEnabled;
			}
		}

		public UGUICardView CloneView(bool interactable)
		{
			UGUICardView view = new GameObject(name).AddComponent<UGUICardView>();
			view.Card = Card;
			return view;
		}
	}
}
