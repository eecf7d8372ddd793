/*
 * Binds one debug row of UI to a Card. Initialize resets the mana icons, name and type image,
 * wires the two button listeners, then shows the sprite for the card's type and activates one icon
 * per mana color, or only the colorless icon. Update refreshes the title and library copy count
 * every frame once a card is bound, enabling both buttons only while copies remain. DrawCard moves
 * a library copy to the top and runs the owner's draw coroutine; CastCard hands a fresh clone to
 * the debug panel's cast queue.
 */
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.Utilities;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace MTGPQ.Controller 
{
	public class CardDebug : MonoBehaviour
	{
		[SerializeField]
		private Image m_pCardTypeImage = null;
		[SerializeField]
		private TextMeshProUGUI m_pCardNameText = null;

		[SerializeField]
		private Button m_pDrawCardButton = null;
		[SerializeField]
		private Button m_pCastCardButton = null;

		[Header("Card Image Types")]
		[SerializeField]
		private Sprite m_pCreatureSprite = null;
		[SerializeField]
		private Sprite m_pSupportSprite = null;
		[SerializeField]
		private Sprite m_pSpellSprite = null;

		[Header("Mana Types")]
		[SerializeField]
		private GameObject m_pBlack = null;
		[SerializeField]
		private GameObject m_pWhite = null;
		[SerializeField]
		private GameObject m_pBlue = null;
		[SerializeField]
		private GameObject m_pGreen = null;
		[SerializeField]
		private GameObject m_pRed = null;
		[SerializeField]
		private GameObject m_pColorless = null;

		private DebugPanelController m_pDebugPanel = null;
		private Card m_pCard = null;


		public void Initialize(DebugPanelController pDebugPanel, Card pCard)
		{
			m_pDebugPanel = pDebugPanel;
			m_pCard = pCard;

			m_pBlack.gameObject.SetActive(false);
			m_pWhite.gameObject.SetActive(false);
			m_pBlue.gameObject.SetActive(false);
			m_pGreen.gameObject.SetActive(false);
			m_pRed.gameObject.SetActive(false);
			m_pColorless.gameObject.SetActive(false);

			m_pCardNameText.text = string.Empty;
			m_pCardTypeImage.sprite = null;

			// Removing before adding keeps repeated Initialize calls, which happen each time the
			// panel is reopened, from stacking duplicate listeners on the same button.
			m_pDrawCardButton.onClick.RemoveListener(DrawCard);
			m_pDrawCardButton.onClick.AddListener(DrawCard);

			m_pCastCardButton.onClick.RemoveListener(CastCard);
			m_pCastCardButton.onClick.AddListener(CastCard);

			// Needs m_pCard already set; it runs here so the text and buttons are correct before
			// the first Update.
			UpdateCardState();

			// If none of the three type flags is set, the sprite stays null from the reset above.
			if (m_pCard.IsCreature)
			{
				m_pCardTypeImage.sprite = m_pCreatureSprite;
			}
			else if (m_pCard.IsSupport)
			{
				m_pCardTypeImage.sprite = m_pSupportSprite;
			}
			else if (m_pCard.IsSpell)
			{
				m_pCardTypeImage.sprite = m_pSpellSprite;
			}

			// A colorless cost shows only the colorless icon; otherwise each listed color turns
			// its icon on, and any color not handled by the switch is ignored.
			if (!ManaUtilities.IsColorless(m_pCard.Mana.Data))
			{
				var aColors = m_pCard.Mana.Colors;
				foreach (var eColor in aColors)
				{
					switch (eColor)
					{
						case ManaColor.Black: { m_pBlack.SetActive(true); } break;
						case ManaColor.White: { m_pWhite.SetActive(true); } break;
						case ManaColor.Blue: { m_pBlue.SetActive(true); } break;
						case ManaColor.Green: { m_pGreen.SetActive(true); } break;
						case ManaColor.Red: { m_pRed.SetActive(true); } break;
					}
				}
			}
			else
			{
				m_pColorless.SetActive(true);
			}
		}

		public void DrawCard()
		{
			var pPlayer = m_pCard.Owner;
			// Looks up an existing copy in the library by static ID rather than drawing m_pCard
			// itself; when no copy is found the click does nothing.
			var pClonedCard = pPlayer.Player.Library.FindCardByStaticID(m_pCard.StaticID);
			if (pClonedCard != null)
			{
				pPlayer.Player.Library.SetCardFirst(pClonedCard);
				GameDebugUtils.GetInputRecorder().DrawCard(pPlayer.Player.Id, pClonedCard.name, true);
				// Started on this MonoBehaviour, so the draw coroutine stops if this row's
				// GameObject is disabled or destroyed.
				StartCoroutine(pPlayer.CardController.DoDrawCard(null, false, null));
			}
		}

		public void CastCard()
		{
			var pPlayer = m_pCard.Owner;
			// Casting uses a new clone built from the static ID, not a card taken from the
			// library.
			var pClonedCard = GameUtility.CloneCard(m_pCard.StaticID, pPlayer, false, false);

			if (m_pDebugPanel != null)
			{
				// Holding Left Control while clicking asks the panel to give the clone permanent
				// Haste.
				m_pDebugPanel.CastCard(pClonedCard, Input.GetKey(KeyCode.LeftControl));
			}
		}

		protected virtual void Update()
		{
			if (m_pCardNameText != null &&
				m_pCard != null)
			{
				UpdateCardState();
			}
		}

		private void UpdateCardState()
		{
			var sLocKey = DescriptionGenerator.GenerateLocKeyDesc(m_pCard.Data.Title);
			var sTitle = DescriptionGenerator.GetTitleLocalized(m_pCard);
			var iCount = m_pCard.Owner.Player.Library.CountCardCopies(m_pCard);
			// Example: key "k", title "Bolt" and 2 copies give "<b><u><link=k>Bolt</link></u></b>
			// (x2)".
			m_pCardNameText.text = string.Format("<b><u><link={0}>{1}</link></u></b> (x{2})", sLocKey, sTitle, iCount);

			// At zero copies both Draw and Cast are disabled.
			m_pDrawCardButton.interactable = iCount > 0;
			m_pCastCardButton.interactable = iCount > 0;
		}
	}
}
