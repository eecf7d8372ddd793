/*
 * Badge that shows the game chat's notification count and is hidden while that count is zero. It
 * refreshes on start and on the dispatcher's RefreshNotification and Open events, and removes both
 * listeners on destroy.
 */
using UnityEngine;
using TMPro;
using MTGPQ.Events;

public class ChatNotificationView : MonoBehaviour
{
    [SerializeField]
    private TextMeshProUGUI _count;

    [SerializeField]
    private GameChatEventDispatcher _dispatcher;

    private GameChatController _gameChatController;
    
    private void Start()
    {
        // Starts hidden, so the badge appears only once Refresh sees a non-zero count.
        gameObject.SetActive(false);
        _gameChatController = FindObjectOfType<GameChatController>();

        _dispatcher.AddListener(GameChatEvent.RefreshNotification, Refresh);
        _dispatcher.AddListener(GameChatEvent.Open, Refresh);

        Refresh();
    }

    private void OnDestroy()
    {
        _dispatcher.RemoveListener(GameChatEvent.RefreshNotification, Refresh);
        _dispatcher.RemoveListener(GameChatEvent.Open, Refresh);
    }

    private void Refresh()
    {
        // If no GameChatController was found in the scene, Refresh leaves the badge unchanged.
        if (_gameChatController != null)
        {
            if (_gameChatController.NotificationCount == 0)
            {
                gameObject.SetActive(false);
                _count.text = string.Empty;
            }
            else
            {
                gameObject.SetActive(true);
                _count.text = _gameChatController.NotificationCount.ToString();
            }
        }
    }
}
