/*
 * Adds each entered pin digit to the model and fires VerifyPin once the model reports valid;
 * cancelling resets the model.
 */
using MTGPQ.Events;
using UnityEngine;

public sealed class PasswordController : MonoBehaviour
{
	[SerializeField]
	private PasswordEventDispatcher _passwordEventDispatcher = null;

	[SerializeField]
	private PasswordModel _model = null;

	public void OnPin(int current)
	{
		_model.Add(current);
        if (_model.IsValid())
			_passwordEventDispatcher.TriggerEvent(PasswordEvent.VerifyPin);
    }

    public void OnCancel()
    {
        _model.Reset();
    }
}
