// Plain stand-in of a view: a deck card's view, found by the effect help popup in its parents; no member is called on it.
using UnityEngine;

public class UGUIBaseDeckCardView : MonoBehaviour
{
}
