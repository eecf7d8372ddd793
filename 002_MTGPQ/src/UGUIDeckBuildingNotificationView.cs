/*
 * Shows a short deck-building notification. Each public handler picks one of two icons by tinting
 * it white and the other clear, and sets a localized message. It then runs a coroutine that plays
 * the show tweens, waits a fixed time, and plays the hide tweens.
 */
using Lorrorio.Core;
using Lorrorio.Localization;
using Lorrorio.Tween;
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UGUIDeckBuildingNotificationView : MonoBehaviour
{
    [SerializeField]
    private TextMeshProUGUI _notificationLabel = null;
    [SerializeField]
    private Image _showImage = null;
    [SerializeField]
    private Image _removeImage = null;
    [SerializeField]
    private TweenGroup _showTween = null;
    [SerializeField]
    private TweenGroup _hideTween = null;
    [SerializeField]
    private float _shownTime = 2;

    public void OnCardAdded()
    {
        _showImage.color = Color.white;
        _removeImage.color = Color.clear;
        _notificationLabel.text = Localization.GetString("Planeswalkers_Notification_CardAdded");
        // The coroutine runs on the CoroutineHelper instance, not on this component, so
        // deactivating this view does not stop it. Nothing cancels an earlier run, so back-to-back
        // calls each run their own show, wait and hide sequence.
        CoroutineHelper.Instance.StartCoroutine(ShowNotification());
    }

    public void OnAutoFilled()
    {
        _showImage.color = Color.white;
        _removeImage.color = Color.clear;
        _notificationLabel.text = Localization.GetString("Planeswalkers_Deck_Fill");
        CoroutineHelper.Instance.StartCoroutine(ShowNotification());
    }

    public void OnCardRemoved()
    {
        _showImage.color = Color.clear;
        _removeImage.color = Color.white;
        _notificationLabel.text = Localization.GetString("Planeswalkers_Notification_CardRemoved");
        CoroutineHelper.Instance.StartCoroutine(ShowNotification());
    }

    public void OnDeckCleared()
    {
        _showImage.color = Color.clear;
        _removeImage.color = Color.white;
        _notificationLabel.text = Localization.GetString("Planeswalkers_Deck_Clear");
        CoroutineHelper.Instance.StartCoroutine(ShowNotification());
    }

    private IEnumerator ShowNotification()
    {
        _showTween.PlayGroup();
        while (_showTween.IsPlaying)
        {
            yield return null;
        }

        // The wait starts only after the show tween finishes. With the default of 2, the message
        // stays fully shown for 2 seconds before the hide tween starts.
        yield return new WaitForSeconds(_shownTime);
        _hideTween.PlayGroup();
    }
}
