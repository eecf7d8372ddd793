/*
 * Plays its tween group on start, then destroys its own game object in the first Update where the
 * group is no longer playing.
 */
using UnityEngine;
using UnityEngine.UI;
using Lorrorio.Tween;

public class ChatBannerNotificationView : MonoBehaviour
{
    [SerializeField]
    private Text _message;

    [SerializeField]
    private Text _username;

    [SerializeField]
    private TweenGroup _tween;

    public Text Message { get { return _message; } }

    public Text Username { get { return _username; } }

    private void Start()
    {
        _tween.PlayGroup();
    }

    private void Update()
    {
        if (!_tween.IsPlaying)
        {
            Destroy(gameObject);
        }
    }
}
