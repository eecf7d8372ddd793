/*
 * Fills one selection-list card entry in Start: the name and background are colored by mana, and
 * the count is hidden.
 */
using UnityEngine;
using UnityEngine.UI;
using MTGPQ.Model;
using MTGPQ.Data;


public class UGUISelectionCardView : MonoBehaviour
{

    [SerializeField]
    private Text _name;

    [SerializeField]
    private Text _count;

    [SerializeField]
    private Image _background;

    private CollectionCard _card;

    void Start()
    {
        // The list item's data must already be a CollectionCard when Start runs, since the as-cast
        // yields null otherwise.
        object tmp = GetComponent<Lorrorio.UI.UISelectionListItem>().data;
        _card = tmp as CollectionCard;

        ManaData mana = _card.ManaData;
        CardData card = _card.Data;

        _name.text = card.Title;
        _name.color = ManaUtilities.GetCardTextColor(mana);
        _count.enabled = false;
        _background.color = ManaUtilities.GetCardColor(mana);
    }

}
