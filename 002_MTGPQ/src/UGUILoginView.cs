/*
 * Login screen switch: Start shows the initial view and hides the guest confirmation, and
 * GuestConfirm swaps them.
 */
using UnityEngine;

public class UGUILoginView : MonoBehaviour
{
	[SerializeField] private GameObject _initialView;
	[SerializeField] private GameObject _guestConfirmView;

	private void Start()
	{
		_initialView.SetActive(true);
		_guestConfirmView.SetActive(false);
	}

	public void GuestConfirm()
	{
		_initialView.SetActive(false);
		_guestConfirmView.SetActive(true);
	}
}
