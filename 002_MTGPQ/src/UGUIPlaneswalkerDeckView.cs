/*
 * Deck list view that plays show and hide tween groups and, after the base list loads, updates its
 * count labels, card views and empty-deck notice. Display and Mask start their tweens on the
 * shared CoroutineHelper and return at once without waiting.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using MTGPQ;
using MTGPQ.Controller;
using MTGPQ.Model;
using Lorrorio.Core;
using Lorrorio.Tween;
using Lorrorio.UI;
using UnityEngine;
using UnityEngine.UI;
using Lorrorio.Localization;

public class UGUIPlaneswalkerDeckView : UGUIBaseDeckListView
{
    [SerializeField] protected List<Text> _deckCountList;
    [SerializeField] protected Text _deckEmpty;

    [ShowName] [SerializeField] protected TweenGroup _showTween;
    [ShowName] [SerializeField] protected TweenGroup _hideTween;

    public void Display()
    {
        SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(_showTween.PlayAndWait());
    }

    public void Mask()
    {
        SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(_hideTween.PlayAndWait());
    }
    protected override IEnumerator LoadListContent()
    {
        // Waiting for the base load first means the counts below see the finished item list.
        yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(base.LoadListContent());

        foreach (var deckDisplayText in _deckCountList)
        {
            deckDisplayText.text = string.Format(Localization.GetString("Planeswalkers_DeckEditor_DeckTitle"), _selectionList.GetItems().Count.ToString());

            // The count is red for any size other than exactly Constants.kMaxCardsInDeck, whether
            // the deck is short or over.
            if (_selectionList.GetItems().Count != Constants.kMaxCardsInDeck)
            {
                deckDisplayText.color = Color.red;
            }
            else
            {
                deckDisplayText.color = Color.white;
            }
        }

        foreach (var item in _selectionList.GetItems())
        {
            var card = item.GetComponent<UGUICollectionCardView>();
            if (card != null)
            {
                // Every card view in the deck is forced enabled; items lacking the component are
                // skipped.
                card.ForceEnable(true);
            }
        }

        if (_deckEmpty != null)
        {
            _deckEmpty.gameObject.SetActive(_selectionList.GetItems().Count == 0);
        }
    }
}
