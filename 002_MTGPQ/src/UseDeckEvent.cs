/*
 * Concrete UnityEvent with one bool argument, so Unity can serialize it as a field.
 */
using UnityEngine.Events;

public class UseDeckEvent : UnityEvent<bool>
{
}
