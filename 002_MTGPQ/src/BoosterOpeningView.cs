/*
 * Positions the booster view and plays its spawn and opening tween groups on it. Both animation
 * methods return enumerators that are not started, so the caller must run them.
 */
using Lorrorio.Tween;
using System.Collections;
using UnityEngine;

public class BoosterOpeningView : MonoBehaviour
{
    [SerializeField]
    private TweenGroup _boosterSpawnTweenGroup;
    [SerializeField]
    private TweenGroup _boosterOpeningTweenGroup;
    [SerializeField]
    private BoosterView _boosterView;
    public BoosterView BoosterView => _boosterView;
    [SerializeField]
    private GameObject _planeswalkerButton;
    public GameObject PlaneswalkerButton => _planeswalkerButton;
    [SerializeField]
    private GameObject _speedUpString;
    public GameObject SpeedUpString => _speedUpString;

    /// <summary>
    /// Moves the booster to screenPos in its parent's local space and copies initialRect's
    /// sizeDelta, so it matches the source rect.
    /// </summary>
    public void Setup(RectTransform initialRect, Vector2 screenPos)
    {
        RectTransform boosterTransform = _boosterView.transform as RectTransform;
        boosterTransform.localPosition = screenPos;
        boosterTransform.sizeDelta = initialRect.sizeDelta;
    }

    public IEnumerator AnimateSpawning()
    {
        return Animate(_boosterSpawnTweenGroup);
    }

    public IEnumerator AnimateOpening()
    {
        return Animate(_boosterOpeningTweenGroup);
    }

    /// <summary>
    /// Waits one physics step, then points every tween parameter's target and start target at the
    /// booster view before playing the group and waiting for it.
    /// </summary>
    private IEnumerator Animate(TweenGroup tweenGroup)
    {
        yield return new WaitForFixedUpdate();
        foreach (var item in tweenGroup.tweenParameter)
        {
            item.target = _boosterView.transform;
            item.startTarget = _boosterView.transform;
        }

        yield return StartCoroutine(tweenGroup.PlayAndWait());
    }
}
