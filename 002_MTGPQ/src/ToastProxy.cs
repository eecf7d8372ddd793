/*
 * Returns the assigned UIToast, searching the scene for one when none is assigned or the assigned
 * one was destroyed.
 */
using UnityEngine;

public class ToastProxy : MonoBehaviour
{
    public UIToast uiToast;

    public UIToast GetUIToast()
    {
        if(!uiToast)
        {            
            uiToast = FindObjectOfType<UIToast>();
        }

        return uiToast;
    }
}
