using UnityEngine;

public class HideMainMenuPanelOnEnable : MonoBehaviour
{
    void OnEnable()
    {
        // Uggghhhh.... Can't pass null gameobject to the view controller from StackController.
        // gotta find this object by hand here. 
        GameObject pMenuPanel = GameObject.Find("MainMenu/MainMenuView/MainMenuPanel");
        Lorrorio.UI.UIDragToControlTween pDrag = null;

        if (pMenuPanel != null)
        {
            pDrag = pMenuPanel.GetComponent<Lorrorio.UI.UIDragToControlTween>();
        }
        // If the panel or its tween is missing, nothing happens.
        if (pDrag != null)
        {
            pDrag.CompleteTween(0.0f);
        }
    }
}
