/*
 * Fills the selection list with every deck in the user's collection, replacing its previous
 * contents.
 */
using MTGPQ.Model;
using System.Collections.Generic;
using UnityEngine;

public class DeckDetailedList : MonoBehaviour
{
    [SerializeField]
    private Lorrorio.UI.UISelectionList _selectionList;

    public void ShowDecks()
    {
        List<Deck> decks = ApplicationContextProxy.UserProfile.Collection.Decks;
        this._selectionList.Replace<Deck>(decks);
    }
}
