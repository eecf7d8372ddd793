using UnityEngine;

// Controller of the game's chat (scene_GameChat, kept through scenes): the messages not read yet. No chat service here: none come in.
public class GameChatController : MonoBehaviour
{
    public static GameChatController Instance { get; private set; }

    public int NotificationCount { get; private set; }

    private void Awake()
    {
        Instance = this;
    }

    private void OnDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
    }
}
