/*
 * Displays a plane's map. Show loads a Resources prefab chosen by the plane's name, parents it
 * under the scroll view, makes it the scrolled content and activates the view. ExitPlane destroys
 * that map instance and raises the dispatcher's exit-plane event.
 */
using MTGPQ.Data;
using MTGPQ.Events;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// View gérant l'affichage des cartes
/// </summary>
public class UGUIStoryMapView : MonoBehaviour
{
    #region SerializeField

    [SerializeField]
    private ScrollRect _mapRoot = null;

    #endregion SerializeField

    public IStoryModeEventDispatcher EventDispatcher;

    #region Fields

    private GameObject _map = null;

    #endregion Fields

    #region Methods

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void Show(PlaneData plane)
    {
        // The path is built by concatenation, so a plane named Foo loads Prefab_UI_Map_Foo.
        _map = Instantiate(Resources.Load("Prefab_UI_Map_" + plane.Name)) as GameObject;
        _map.transform.SetParent(_mapRoot.transform, false);

        _mapRoot.content = _map.transform as RectTransform;
        gameObject.SetActive(true);
    }

    public void ExitPlane()
    {
        if(_map != null)
        {
            Destroy(_map);
        }
        EventDispatcher.OnExitPlaneEvent.Invoke();
    }

    #endregion Methods
}
