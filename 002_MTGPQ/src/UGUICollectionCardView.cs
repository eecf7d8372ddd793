// Plain stand-in of a view: a card of the collection list (no prefab or art is written); it keeps whether the list shows it enabled whatever the deck allows.
public class UGUICollectionCardView : UGUIBaseDeckCardView
{
	public bool IsForceEnabled { get; private set; }

	public void ForceEnable(bool isEnabled)
	{
		IsForceEnabled = isEnabled;
	}
}
