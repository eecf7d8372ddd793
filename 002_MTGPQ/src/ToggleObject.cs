/*
 * Flips between two object groups: SetActive(true) deactivates the inactive group before
 * activating the active group, and SetActive(false) does the reverse. Awake applies _activeOnAwake
 * only when SetActive has not already been called.
 */
using Lorrorio.Core.Extensions;
using UnityEngine;

public class ToggleObject : MonoBehaviour
{
    [SerializeField] private bool _activeOnAwake;
    [SerializeField] private GameObject[] _activeObjects;
    [SerializeField] private GameObject[] _inactiveObjects;
    
    private bool _set;

    private void Awake()
    {
        if (!_set)
        {
            SetActive(_activeOnAwake);
        }
    }

    public void SetActive(bool active)
    {
        _set = true;
        if (active)
        {
            _inactiveObjects.SetAllActive(false);
            _activeObjects.SetAllActive(true);
        }
        else
        {
            _activeObjects.SetAllActive(false);
            _inactiveObjects.SetAllActive(true);
        }
    }
}
