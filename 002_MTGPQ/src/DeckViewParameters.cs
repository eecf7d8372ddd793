/*
 * Holds the settings for showing one deck: the deck, the profile, the transfer state and flags for
 * highlight, validity, use and transfer.
 */
using MTGPQ.Model;
using UnityEngine;

public class DeckViewParameters
{
    public Deck Deck { get; set; }

    public int vipIndex;

    public bool PlaneswalkerShown { get; set; }

    public bool IsInvalid { get; set; }

    public bool ShowUse { get; set; }
    public bool ShowTransfer { get; set; }

    public bool Highlighted { get; set; }

    public DeckTransferState TransferState { get; set; }

    public UserProfile UserProfile { get; set; }
}
