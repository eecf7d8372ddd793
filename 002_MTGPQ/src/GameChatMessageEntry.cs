/*
 * Holds one chat message row's username, message and time text fields, exposed read-only so other
 * code can fill them.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class GameChatMessageEntry : MonoBehaviour
{
    [SerializeField]
    private Text _username;

    [SerializeField]
    private Text _message;

    [SerializeField]
    private TextMeshProUGUI _time;

    public Text Message { get { return _message; } }

    public Text Username { get { return _username; } }

    public TextMeshProUGUI Time { get { return _time; } }
}
