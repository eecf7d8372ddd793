// The deck building screen's tabs, by their index in its tab view: the deck (where it is edited), its quick improvement, the planeswalker
public enum DeckBuildingTabs
{
	EDIT_DECK,
	QUICK_IMPROVEMENT,
	PLANESWALKER
}
