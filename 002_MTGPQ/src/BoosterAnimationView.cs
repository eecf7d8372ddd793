/*
 * Runs the booster reveal. Show spawns one mana gem per card, and the enumerator it returns flies
 * the gems into a ring and then opens them one by one in list order, re-laying the ring around the
 * gems still unopened after each opening. Opening a gem replaces it with a card preview, which is
 * dismissed by a tap routed through ScreenTapped or automatically when skipped. New cards play an
 * intro/outro tween and scale away, while duplicates animate into a currency counter. _cardPerGem
 * is the shared state: an opened gem leaves it, and an empty map marks the booster's last card.
 */
using Lorrorio.Core.Extensions;
using MTGPQ.Data;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BoosterAnimationView : MonoBehaviour
{
    [SerializeField]
    private Transform _origin;
    [SerializeField]
    private Transform _gemOrigin;
    [SerializeField]
    private float _delayBeforeAutomaticGemOpening = 0.8f;
    [SerializeField]
    private float _delayDrumRoll = 1f;
    [SerializeField]
    private float _delayStandardCard = 0.2f;
    private int _currentGemIndex = 0;
    [SerializeField]
    private BoosterOpeningCurrency _convertCurrency;
    [ShowName]
    [SerializeField]
    private Lorrorio.Tween.TweenGroup _gemScaleUp;
    [ShowName]
    [SerializeField]
    private Lorrorio.Tween.TweenGroup _cardScaleUp;
    [ShowName]
    [SerializeField]
    private Lorrorio.Tween.TweenGroup _cardScaleDown;
    [ShowName]
    [SerializeField]
    private Lorrorio.Tween.TweenGroup _cardConvert;
    [ShowName]
    [SerializeField]
    private Lorrorio.Tween.TweenGroup _currencyGainTween;
    [ShowName]
    [SerializeField]
    private Lorrorio.Tween.TweenGroup _craftingCurrencyTween;
    [ShowName]
    [SerializeField]
    private Lorrorio.Tween.TweenGroup _newCardTweenIn;
    [ShowName]
    [SerializeField]
    private Lorrorio.Tween.TweenGroup _newCardTweenOut;

    /// <summary>
    /// Maps each live gem to its card. Show refills it, OpenGem removes the opened gem, and
    /// OnCardTap treats an empty map as the last card.
    /// </summary>
    private readonly Dictionary<GameObject, BoosterCard> _cardPerGem = new Dictionary<GameObject, BoosterCard>();
    /// <summary>
    /// Debounce for OpenGem. It is set to 0.25 s on each opening and counted down in Update, and
    /// OpenGem does nothing while it is above zero.
    /// </summary>
    private float _gemClickTimer;

    [SerializeField]
    private float _skipDelay = 0.2f;
    [SerializeField]
    private float _radiusFactor = 50f;
    [SerializeField]
    private float _speed = 100f;
    [SerializeField]
    private float _firstArcMultiplier = 1f;
    [SerializeField]
    private Vector2 _firstPointMinMaxDistanceFromVector = new Vector2(30f, 100f);
    [SerializeField]
    private Vector2 _firstPointMinMaxPositionOnVector = new Vector2(0.1f, 0.3f);
    [SerializeField]
    private Vector2 _secondPointMinMaxDistanceFromVector = new Vector2(10f, 50f);
    [SerializeField]
    private Vector2 _secondPointMinMaxPositionOnVector = new Vector2(0.7f, 0.9f);
    [SerializeField]
    private float _gemMoveOutDuration = 0.5f;
    [SerializeField]
    private float _gemMoveOutDistance = 750f;
    [SerializeField]
    private float _delayBeforeCardDestroy = 3f;
    [SerializeField]
    private float _gemZDestination = -20f;

    /// <summary>
    /// Holds one handler for the current phase. DoCardShow assigns it rather than adding to it, so
    /// each assignment replaces the last.
    /// </summary>
    private event Action OnScreenTapped;
    private static int TouchCount => Input.touchCount;

    private void Awake()
    {
        // Samples the new-card intro tween at time zero so its targets start in their initial
        // pose.
        _newCardTweenIn.UpdateTime(0);
    }

    private void Update()
    {
        if (_gemClickTimer > 0)
        {
            _gemClickTimer -= Time.deltaTime;
        }
    }

    /// <summary>
    /// Gems left from an earlier booster are destroyed first. The returned enumerator is not
    /// started here, so the caller must run it for the gems to move and open.
    /// </summary>
    public IEnumerator Show(List<BoosterCard> cards)
    {
        foreach (var cardInfo in _cardPerGem.Keys)
            Destroy(cardInfo);

        BoosterVfxFactory vfxFactory = FindObjectOfType<BoosterVfxFactory>();
        _cardPerGem.Clear();
        for (int i = 0; i < cards.Count; i++)
        {
            var gem = vfxFactory.CreateGem(cards[i].CollectionCard.ManaData);
            var gemTrail = vfxFactory.CreateTrail(cards[i].CollectionCard.ManaData, transform.position);
            gemTrail.name = "_____TRAIL";
            gemTrail.transform.SetParent(gem.transform);
            gemTrail.transform.localPosition = new Vector3(0, 0, 20);

            // Parented without keeping world position, then placed at the gem origin with zero
            // scale so the scale-up tween grows it from nothing.
            gem.transform.SetParent(_origin, false);
            gem.transform.position = _gemOrigin.position;
            gem.transform.localScale = Vector3.zero;

            gem.SetLayerRecursively(LayerMask.NameToLayer("UI"));
            var gemAnimator = gem.GetComponent<Animator>();
            gemAnimator.SetBool("NoIntro", true);
            gemAnimator.Play("Switch");

            _gemScaleUp.OverrideAllTargets(gem.transform);
            _gemScaleUp.PlayGroup();
            _cardPerGem.Add(gem, cards[i]);
        }
        gameObject.SetLayerRecursively(gameObject.layer);

        // A copy of the keys, so OpenGem can remove map entries while PlaceGems keeps indexing
        // this list.
        List<GameObject> gems = new List<GameObject>(_cardPerGem.Keys);
        return PlaceGems(gems);
    }

    /// <summary>
    /// Each round spreads the gems from idx onward evenly on a circle, waits until all have
    /// arrived, then opens gems[idx]. Opened gems stay in the list but are passed over, because
    /// each ring starts at idx.
    /// </summary>
    private IEnumerator PlaceGems(List<GameObject> gems)
    {
        int idx = 0;
        while (idx < gems.Count)
        {
            var gemsToPlace = gems.Count - idx;
            // The radius grows with the number n left, as (1 - n^-2) * factor. With a factor of
            // 50, one gem sits at the centre (0), two at 37.5 and five at 48.
            float radius = (1 - Mathf.Pow(gemsToPlace, -2)) * _radiusFactor;
            var angleFactor = 360f / gemsToPlace;

            List<IEnumerator> enumerators = new List<IEnumerator>();
            for (int i = idx; i < gems.Count; i++)
            {
                // Angles start at -90 degrees, below the centre, and step by 360/n. With 4 gems
                // they are -90, 0, 90 and 180.
                float angle = -90 + angleFactor * (i - idx);

                Vector3 target = new Vector3(Mathf.Cos(Mathf.Deg2Rad * angle) * radius, Mathf.Sin(Mathf.Deg2Rad * angle) * radius, _gemZDestination);

                var move = gems[i].GetOrAddComponent<MoveWithRandomBezierCurve>();
                // Only the first flight from the spawn point scales speed and curve offsets by the
                // arc multiplier.
                if (idx == 0)
                {
                    move.Speed = _speed * _firstArcMultiplier;
                    move.FirstPointMinMaxDistanceFromVector = _firstPointMinMaxDistanceFromVector * _firstArcMultiplier;
                    move.SecondPointMinMaxDistanceFromVector = _secondPointMinMaxDistanceFromVector * _firstArcMultiplier;
                }
                else
                {
                    move.Speed = _speed;
                    move.FirstPointMinMaxDistanceFromVector = _firstPointMinMaxDistanceFromVector;
                    move.SecondPointMinMaxDistanceFromVector = _secondPointMinMaxDistanceFromVector;
                }
                move.FirstPointMinMaxPositionOnVector = _firstPointMinMaxPositionOnVector;
                move.SecondPointMinMaxPositionOnVector = _secondPointMinMaxPositionOnVector;
                // The mover is reused across rounds, so old listeners are cleared to keep the
                // callback from being added again.
                move.OnReachDestination.RemoveAllListeners();
                move.OnReachDestination.AddListener(OnGemDestinationReached);

                enumerators.Add(move.MoveToTarget(_origin.transform.TransformPoint(target), 1));
            }
            // All moves advance together and the round waits for the slowest.
            yield return StartCoroutine(ExecuteMultiple(enumerators));

            yield return new WaitForSeconds(_delayBeforeAutomaticGemOpening);
            if (gems.Count - idx > 0)
                yield return StartCoroutine(OpenGem(_cardPerGem[gems[idx]], gems[idx]));
            idx++;
        }
    }

    /// <summary>
    /// Steps every enumerator once per frame until none reports more work. Values they yield are
    /// ignored, so nested waits are not honoured.
    /// </summary>
    private static IEnumerator ExecuteMultiple(List<IEnumerator> enumerators)
    {
        bool canContinue = false;
        while (true)
        {
            for (int i = 0; i < enumerators.Count; i++)
            {
                canContinue |= enumerators[i].MoveNext();
            }

            if (canContinue)
            {
                yield return null;
                canContinue = false;
                continue;
            }
            break;
        }
    }

    /// <summary>
    /// When a gem lands, its trail particles stop looping and move under the origin, so they
    /// outlive the trail destroyed one second later.
    /// </summary>
    private void OnGemDestinationReached(GameObject gem)
    {
        var trail = gem.transform.FindChild("_____TRAIL");
        if (trail != null)
        {
            var particles = trail.GetComponentsInChildren<ParticleSystem>();
            foreach (var particle in particles)
            {
                var m = particle.main;
                m.loop = false;
                particle.transform.SetParent(_origin);
            }

            Destroy(trail.gameObject, 1f);
        }
    }

    private IEnumerator OpenGem(BoosterCard card, GameObject selectedGem)
    {
        // Within 0.25 s of the previous opening, the call does nothing and the gem stays in the
        // map.
        if (_gemClickTimer <= 0f)
        {
            _gemClickTimer = 0.25f;

            foreach (var gem in _cardPerGem.Keys)
            {
                if (gem != selectedGem)
                {
                    // Other gems fly outward along their direction from the origin while keeping
                    // the ring depth. The chosen gem moves to the centre.
                    var end = gem.transform.localPosition.normalized * _gemMoveOutDistance;
                    end.z = _gemZDestination;
                    LeanTween.moveLocal(gem, end, _gemMoveOutDuration);
                }
                else LeanTween.moveLocal(gem, new Vector3(0, 0, gem.transform.localPosition.z), _gemMoveOutDuration);
            }

            yield return new WaitForSeconds(_delayStandardCard);

            Rarity rarity = card.CollectionCard.Data.Rarity;

            // Rare, Mythic and Masterpiece cards shake and wait an extra drum-roll delay before
            // the reveal.
            if (rarity == Rarity.Rare || rarity == Rarity.Mythic || rarity == Rarity.Masterpiece)
            {
                var gemAnimator = selectedGem.GetComponent<Animator>();

                gemAnimator.SetTrigger("Shake");
                gemAnimator.ResetTrigger("Intro");
                gemAnimator.ResetTrigger("OutroPositive");
                gemAnimator.ResetTrigger("OutroPositive");

                yield return new WaitForSeconds(_delayDrumRoll);
            }

            VaultSFXFactory.Instance.RevealCard(rarity);

            BoosterVfxFactory factory = FindObjectOfType<BoosterVfxFactory>();
            var vfx = factory.CreateRevealVfx();
            var cardFrame = factory.CreateFrame(card.Card.GetComponent<MTGPQ.Model.Mana>().Data);

            var cardGo = factory.CreateCardPreview(card.Card);
            cardGo.transform.SetParent(_origin, false);
            cardGo.transform.localPosition = selectedGem.transform.localPosition;

            vfx.transform.SetParent(cardGo.transform, false);
            cardFrame.transform.SetParent(cardGo.transform, false);

            cardFrame.SetLayerRecursively(LayerMask.NameToLayer("Particles"));
            vfx.SetLayerRecursively(LayerMask.NameToLayer("Particles"));
            // Animator Rarity values are Common 0, Uncommon 1, Rare 2, and 3 for both Mythic and
            // Masterpiece. Any other value stays 0.
            float rarityValue = 0;
            switch (rarity)
            {
                case Rarity.Common:
                    rarityValue = 0;
                    break;
                case Rarity.Uncommon:
                    rarityValue = 1;
                    break;
                case Rarity.Rare:
                    rarityValue = 2;
                    break;
                case Rarity.Mythic:
                    rarityValue = 3;
                    break;
                case Rarity.Masterpiece:
                    rarityValue = 3;
                    break;
            }

            var animatorVfx = vfx.GetComponentInChildren<Animator>();
            if (animatorVfx != null)
            {
                animatorVfx.SetFloat("Rarity", rarityValue);
            }

            var animator = cardFrame.GetComponentInChildren<Animator>();
            if (animator != null)
            {
                animator.SetFloat("Rarity", rarityValue);
            }

            // Removing the gem before the card is shown lets OnCardTap see an empty map for the
            // final card.
            Destroy(selectedGem);
            _cardPerGem.Remove(selectedGem);
            yield return StartCoroutine(DoCardShow(cardGo, card));
        }
    }

    /// <summary>
    /// Scales the card in, then waits until it is dismissed by a tap or after _skipDelay. It
    /// returns only once the lock is released by OnCardTap or DoAnimateConvert.
    /// </summary>
    private IEnumerator DoCardShow(GameObject cardGo, BoosterCard card)
    {
        // The scale-down group is shared with the previous card's exit, so this waits for that
        // exit to finish.
        while (_cardScaleDown.IsPlaying)
        {
            yield return null;
        }

        cardGo.transform.localScale = Vector3.zero;
        _cardScaleUp.OverrideAllTargets(cardGo.transform);

        var playAndWaitEnumerator = _cardScaleUp.PlayAndWait();

        bool skipped = false;
        // Only duplicates can skip: a touch already held skips at once, otherwise a tap during the
        // scale-up does. New cards play the intro tween, which chains into the outro.
        if (!card.IsNewCard)
        {
            if (TouchCount > 0)
            {
                skipped = true;
            }
            else
            {
                OnScreenTapped = () =>
                {
                    skipped = true;
                };
            }
        }
        else
        {
            _newCardTweenIn.OnTweenComplete.RemoveAllListeners();
            _newCardTweenIn.OnTweenComplete.AddListener(() =>
            {
                _newCardTweenOut.PlayGroup();
            });

            _newCardTweenIn.PlayGroup();
        }

        while (playAndWaitEnumerator.MoveNext())
        {
            if (skipped)
            {
                _cardScaleUp.CancelAll(false);
                _cardScaleUp.EndTween();
                break;
            }
            yield return null;
        }

        // Clearing the skip handler keeps a later tap from setting skipped instead of dismissing
        // the card.
        OnScreenTapped = null;

        EnumeratorLock enumeratorLock = new EnumeratorLock();
        // With no skip and no touch held, the card waits for one tap, and the handler clears
        // itself. Otherwise the card is dismissed after the skip delay.
        if (!skipped && TouchCount <= 0)
        {
            OnScreenTapped = () =>
            {
                OnCardTap(cardGo, enumeratorLock, card);
                OnScreenTapped = null;
            };
        }
        else
        {
            yield return new WaitForSeconds(_skipDelay);
            OnCardTap(cardGo, enumeratorLock, card);
        }

        // New cards unlock at once in OnCardTap. Duplicates stay locked until the currency
        // count-up ends, so the next gem waits.
        while (enumeratorLock.IsLocked)
        {
            yield return null;
        }
        OnScreenTapped = null;
    }

    private void OnCardTap(GameObject cardGo, EnumeratorLock enumeratorLock, BoosterCard card)
    {
        MTGPQ.Effects.EffectController.ShowEffectHelpPopup(false, null, null);
        VaultSFXFactory.Instance.RevealDismissCard();

        // Turning off looping lets the particles already alive finish instead of repeating.
        var particles = cardGo.GetListComponentsInChildren<ParticleSystem>();
        foreach (var p in particles)
        {
            var main = p.main;
            main.loop = false;
        }

        // True only when every gem has been opened.
        bool nextBooster = _cardPerGem.Keys.Count == 0;
        if (card.IsNewCard)
        {
            enumeratorLock.IsLocked = false;

            StartCoroutine(DoAnimatePreviewOut(cardGo, nextBooster));

            // Stops the intro listener and both new-card tweens so the outro does not play after
            // dismissal.
            _newCardTweenIn.OnTweenComplete.RemoveAllListeners();
            _newCardTweenIn.CancelAll(false);
            _newCardTweenOut.CancelAll(false);
            _newCardTweenOut.EndTween();
        }
        else
        {
            StartCoroutine(DoAnimateConvert(cardGo, nextBooster, card, enumeratorLock));
        }
    }

    private IEnumerator DoAnimatePreviewOut(GameObject cardGo, bool nextBooster)
    {
        _cardScaleDown.OverrideAllTargets(cardGo.transform);
        yield return StartCoroutine(_cardScaleDown.PlayAndWait());

        FinalizeAnimate(cardGo, nextBooster);
    }

    /// <summary>
    /// The counter starts at 0, the card plays the convert tween, the amount counts up, and only
    /// then is the lock released.
    /// </summary>
    private IEnumerator DoAnimateConvert(GameObject cardGo, bool nextBooster, BoosterCard card, EnumeratorLock enumeratorLock)
    {
        _cardConvert.OverrideAllTargets(cardGo.transform);

        _convertCurrency.Setup(card.DuplicateCurrency, card.DuplicateCurrencyAmount);
        _convertCurrency.SetCurrency(0);

        yield return StartCoroutine(_cardConvert.PlayAndWait());
        yield return StartCoroutine(UpdateCraftingCurency(0, card.DuplicateCurrencyAmount));

        enumeratorLock.IsLocked = false;

        _craftingCurrencyTween.PlayGroup(1, 0, 1);
        FinalizeAnimate(cardGo, nextBooster);
    }

    /// <summary>
    /// Counts the label from fromCurrency to fromCurrency + toAdd over the gain tween's duration,
    /// with timer running from 0 to 1. With toAdd 20 and 0.5 s at 60 fps, timer rises about 0.033
    /// per frame and shows 10 at 0.5.
    /// </summary>
    private IEnumerator UpdateCraftingCurency(int fromCurrency, int toAdd)
    {
        yield return StartCoroutine(_craftingCurrencyTween.PlayAndWait());
        _currencyGainTween.PlayGroup(0, 1, 1);

        float duration = _currencyGainTween.Duration;
        float timer = 0;

        while (timer < 1)
        {
            int newVal = Mathf.RoundToInt(Mathf.Lerp(fromCurrency, fromCurrency + toAdd, timer));

            _convertCurrency.SetCurrency(newVal);

            yield return null;
            timer += Time.deltaTime / duration;
        }

        // The loop exits before the label is set at timer 1, so the final value is written here.
        _convertCurrency.SetCurrency(fromCurrency + toAdd);
    }

    /// <summary>
    /// The last card is destroyed at once. Earlier ones are destroyed after _delayBeforeCardDestroy
    /// seconds.
    /// </summary>
    private void FinalizeAnimate(UnityEngine.Object cardGo, bool nextBooster)
    {
        if (nextBooster)
            Destroy(cardGo);
        else Destroy(cardGo, _delayBeforeCardDestroy);
    }

    /// <summary>
    /// Does nothing when no handler is set for the current phase.
    /// </summary>
    public void ScreenTapped()
    {
        if (OnScreenTapped != null)
        {
            OnScreenTapped.Invoke();
        }
    }
}
