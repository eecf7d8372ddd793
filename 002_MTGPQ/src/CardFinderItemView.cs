/*
 * Exposes the widgets of one card finder entry and keeps its icon tween groups looping. Each group
 * starts playing in Awake. When any group completes, every group that is not currently playing is
 * started again.
 */
using Lorrorio.Tween;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class CardFinderItemView : MonoBehaviour
{
    [SerializeField] TextMeshProUGUI _title;
    [SerializeField] GameObject _exclusiveTag;
    [SerializeField] Image _icon;

    [SerializeField] RawImage _boosterBackground;
    [SerializeField] RawImage _boosterIconTop;
    [SerializeField] RawImage _boosterIconMiddle;

    [SerializeField] Button _goButton;
    [SerializeField] TweenGroup[] _iconAnims;

    public TextMeshProUGUI Title { get { return _title; } }
    public GameObject ExclusiveTag { get { return _exclusiveTag; } }
    public Image Icon { get { return _icon; } }
    public RawImage BoosterBackground { get { return _boosterBackground; } }
    public RawImage BoosterIconTop { get { return _boosterIconTop; } }
    public RawImage BoosterIconMiddle { get { return _boosterIconMiddle; } }
    public Button GoButton { get { return _goButton; } }

    public void Awake()
    {
        // _iconAnims must be assigned, since the loop reads its Length without a null check.
        for (int i = 0; i < _iconAnims.Length; ++i)
        {
            _iconAnims[i].OnTweenComplete.AddListener(RestartAnimations);
            _iconAnims[i].PlayGroup();
        }
    }

    public void RestartAnimations()
    {
        for (int i = 0; i < _iconAnims.Length; ++i)
        {
            // Groups that are still playing are skipped, so a restart is not triggered on them.
            if (!_iconAnims[i].IsPlaying)
            {
                _iconAnims[i].PlayGroup();
            }
        }
    }
}
