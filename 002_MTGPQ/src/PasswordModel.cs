/*
 * Collects a PIN one digit at a time and raises ModelChanged on the dispatcher after each addition
 * or reset. It reports the PIN valid only at exactly four entries and joins the entries into a
 * string.
 */
using System.Collections.Generic;
using System.Text;
using MTGPQ.Events;
using UnityEngine;

public sealed class PasswordModel : MonoBehaviour
{
    [SerializeField]
    private PasswordEventDispatcher _passwordEventDispatcher;

    private readonly List<int> _pin = new List<int>(); 

	public bool IsPinSet(int index)
    {
        // Index counts filled positions: with two entries, indices 0 and 1 are set and 2 is not.
        return index < _pin.Count;
    }

    public void Add(int current)
    {
        // Values are appended as given; after a fifth Add, IsValid returns false until Reset.
        _pin.Add(current);
        _passwordEventDispatcher.TriggerEvent(PasswordEvent.ModelChanged);
    }

    public void Reset()
    {
        _pin.Clear();
        _passwordEventDispatcher.TriggerEvent(PasswordEvent.ModelChanged);
    }

    public bool IsValid()
    {
        return _pin.Count == 4;
    }

    public string GetPin()
    {
        StringBuilder pin = new StringBuilder(_pin.Count);
        foreach(int digit in _pin)
        {
            // Each entry is written in decimal, so 1, 0, 7, 3 gives "1073", and an entry above 9
            // adds more than one character.
            pin.Append(digit);
        }
        return pin.ToString();

    }
}
