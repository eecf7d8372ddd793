/*
 * Exposes two public Button fields for assignment in the Unity inspector, with no behavior.
 */
using UnityEngine;
using UnityEngine.UI;

public class CardDebugView : MonoBehaviour 
{
	public Button DiscardButton;
	public Button FillManaButton;
}
