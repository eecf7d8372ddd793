/*
 * Builds one toggle dot per page under this object and turns on the current page's dot. SelectPage
 * has no effect until InitPageCount has run, and calling InitPageCount again destroys the old dots
 * first.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PagingDotsView : MonoBehaviour
{
    [SerializeField] private GameObject _dotPrefab;
    private List<Toggle> _dots;

    public void InitPageCount(int count)
    {
        if (_dots == null)
        {
            _dots = new List<Toggle>();
        }
        else
        {
            for (int i = 0; i < _dots.Count; i++)
            {
                Destroy(_dots[i].gameObject);
            }
            _dots.Clear();
        }

        // With one page or fewer, no dots are created, so a single page shows no indicator.
        if (count > 1)
        {
            for (int i = 0; i < count; i++)
            {
                GameObject dot = Instantiate(_dotPrefab);
                dot.transform.SetParent(transform, false);
                _dots.Add(dot.GetComponent<Toggle>());
            }
        }
    }

    public void SelectPage(int index)
    {
        if (_dots != null)
        {
            for (int i = 0; i < _dots.Count; i++)
            {
                // An index outside 0..Count-1 turns every dot off.
                _dots[i].isOn = i == index;
            }
        }
    }
}
