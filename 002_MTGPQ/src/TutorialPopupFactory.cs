/// <summary>
/// This class is a reference for all the remaining contextual tutorial popups that include vfx inside.
/// </summary>
public class TutorialPopupFactory : UnityEngine.MonoBehaviour
{
    [UnityEngine.SerializeField]
    private System.Collections.Generic.List<UnityEngine.GameObject> _popupList = new System.Collections.Generic.List<UnityEngine.GameObject>();
    /// <summary>
    /// Creates a tutorial popup with the needed vfx visualization.
    /// </summary>
    public UnityEngine.GameObject CreateTutorialPopup(int index)
    {
        // Out-of-range indexes and empty or destroyed slots return null instead of throwing, so
        // callers must null-check.
        if (index >= 0 && _popupList.Count > index && _popupList[index] != null)
        {
            // Spawned at world origin, unrotated and unparented.
            UnityEngine.GameObject popup = UnityEngine.Object.Instantiate(_popupList[index], UnityEngine.Vector3.zero, UnityEngine.Quaternion.identity);
            return popup;
        }
        return null;
    }

    /// <summary>
    /// Returns all the popus that it's possible to create to the user, be it dialog or tutorial popups.
    /// </summary>
    public System.Collections.Generic.List<UnityEngine.GameObject> GetPopupsList()
    {
        // This is the serialized list itself, so caller edits change what CreateTutorialPopup can
        // spawn.
        return _popupList;
    }
}
