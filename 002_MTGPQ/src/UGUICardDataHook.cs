/*
 * Fills a card widget from an entity's mana, card and stats components. It sets the localized
 * title tinted by mana, the converted mana cost, power and toughness, and a type icon tinted by
 * rarity.
 */
using UnityEngine;
using UnityEngine.UI;
using MTGPQ.Data;
using MTGPQ.Model;

public class UGUICardDataHook : MonoBehaviour
{
	[SerializeField] private GameObject _stats;
	[SerializeField] private Text _cardName;
	[SerializeField] private Text _power;
	[SerializeField] private Text _toughness;
	[SerializeField] private Text _manaCost;
	[SerializeField] private Image _type;

	public void HookData(Entity data)
	{
		ManaData mana = data.GetComponent<ManaData>();
		CardData card = data.GetComponent<CardData>();
		StatsData stats = data.GetComponent<StatsData>();

		_cardName.text = DescriptionGenerator.GetTitleLocalized(card);
        _cardName.color = ManaUtilities.GetCardTextColor(mana);
        _manaCost.text = ManaUtilities.GetCMC(mana).ToString();
		

		// The stats block is shown only for creatures with nonzero toughness. A creature with 3
		// power and 0 toughness hides it, and so does a non-creature that has stats.
		if (stats != null && stats.Toughness != 0 && card.Types.Contains(CardType.Creature))
		{
			_stats.SetActive(true);
			_power.text = stats.Power.ToString();
			_toughness.text = stats.Toughness.ToString();
		}
		else
		{
			_stats.SetActive(false);
		}

		// Reads card.Types unconditionally, so the entity must carry CardData.
		_type.sprite = IconFactory.Instance.GetCardTypeIcon(card.Types, card.Rarity);
		// Masterpiece icons get a white tint, which keeps the sprite's own colors.
		_type.color = card.Rarity == Rarity.Masterpiece ? Color.white : IconFactory.Instance.GetRarityColor(card.Rarity);
	}
}
