/*
 * Platinum variant of the color mastery popup controller. It reads its more-info link from its own
 * configuration key, and its check-it-out action raises SOITutorial instead of PlayerProfile.
 * Close is still routed from the view's event, subscribed in Awake.
 */
using MTGPQ.Data;
using MTGPQ.Events;
using MTGPQ.View;
using UnityEngine;

using UnityEngine.Events;

public class ColorMasteryInfoPopupPlatinumController : MonoBehaviour
{
	[SerializeField] private ColorMasteryInfoPopupEventDispatcher _colorMasteryInfoPopupEventDispatcher;
    [SerializeField] private ColorMasteryInfoPopupView              _colorMasteryInfoPopupView;

    private void Awake()
    {
        // The view field must be set before Awake runs; the listener is added once and never
        // removed here.
        _colorMasteryInfoPopupView.ClosePopupEvent.AddListener(OnCloseClicked);
    }

    private void OnCloseClicked()
    {
        _colorMasteryInfoPopupEventDispatcher.TriggerEvent(ColorMasteryInfoPopupEvent.ClosePopup);
    }

    public void OnMoreInfoClicked()
    {
				IGameConfigurationDatabase gameConfigDatabase = ApplicationContextProxy.StaticDatabaseLocator.Get<IGameConfigurationDatabase>();
				string moreInfoUrl = gameConfigDatabase.GetConfigurationValue<string>("color_mastery_platinum_more_info_url");
				Application.OpenURL(moreInfoUrl);
    }

    public void OnCheckItOutClicked()
    {
        // Unlike the standard popup, this sends the player to the SOITutorial destination.
        _colorMasteryInfoPopupEventDispatcher.TriggerEvent(ColorMasteryInfoPopupEvent.SOITutorial);
    }
}
