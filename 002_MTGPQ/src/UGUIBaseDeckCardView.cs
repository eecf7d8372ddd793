// Plain stand-in of a view: a deck card's view (found by the effect help popup in its parents), holding the card's detailed view.
using UnityEngine;

public class UGUIBaseDeckCardView : MonoBehaviour
{
	[SerializeField]
	protected UGUIDetailedCardView m_pCardView;

	public UGUIDetailedCardView CardView
	{
		get
		{
			return m_pCardView;
		}
	}
}
