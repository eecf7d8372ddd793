/*
 * Makes this object's button interactable exactly when another button is not. SetInverse applies
 * the switch one frame after it is called.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Lorrorio.Core;
using System.Collections;

public class InverseInteractivity : MonoBehaviour
{
    public Button _inverseOf;
    private Button _selfButton;

    void Awake()
    {
        _selfButton = GetComponent<Button>();
    }

    public void SetInverse()
    {
        StartCoroutine(Switch());
    }

    IEnumerator Switch()
    {
        // Waiting one frame means the other button's state is read after any change made later in
        // the same frame.
        yield return null;
        _selfButton.interactable = !_inverseOf.interactable;
    }
}
