// Where a deck shown in a deck list stands in a transfer of decks; no caller names a state of it yet
public enum DeckTransferState
{
}
