/*
 * Mirrors the password model on a row of pin toggles: on each ModelChanged event, toggle i is on
 * exactly when the model reports pin i as set.
 */
using System.Collections.Generic;
using MTGPQ.Events;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Debug = UnityEngine.Debug;
using Lorrorio.UI;

public class UGUIPasswordView : MonoBehaviour
{
    [SerializeField] private PasswordEventDispatcher _passwordEventDispatcher;
    [SerializeField] private PasswordModel _model;
    [SerializeField] private List<Toggle> _pins = new List<Toggle>();
    
    private void Awake()
    {
        // Subscribes in Awake, so the toggles change only when a model change event fires.
        _passwordEventDispatcher.AddListener(PasswordEvent.ModelChanged, OnModelChanged);
    }

    private void OnModelChanged()
    {
        for(int i = 0; i < _pins.Count; i++)
        {
            _pins[i].isOn = _model.IsPinSet(i);
        }
    }
}
