/*
 * Keeps the popup's confirm button clickable only while its accept toggle is checked.
 */
using UnityEngine;
using UnityEngine.UI;

public class AcceptAgreementPopupController : MonoBehaviour {

	[SerializeField]
	Button m_btnConfirmButton;

	[SerializeField]
	Toggle m_tglAcceptToggle;

	public AcceptAgreementPopupController () {
	}

/// <summary>
/// Must run after each toggle change, since nothing else here updates the button.
/// </summary>
public void ToggleConfirmButton(){
		m_btnConfirmButton.interactable = m_tglAcceptToggle.isOn;
	}
}
