/*
 * Declares typed UnityEvent subclasses for deck editing: opening and closing quick edit, adding,
 * removing or replacing a card, validating a replacement, clearing, autofilling, filter changes,
 * and showing or hiding card details. The card events carry a CollectionCard payload.
 */
using MTGPQ;
using MTGPQ.Events;
using UnityEngine.Events;

namespace MTGPQ.Events
{
    public class QuickEditDeckEvent : UnityEvent { }

    public class QuickEditDeckCloseEvent : UnityEvent { }

    public class AddCardToDeckEvent : UnityEvent<MTGPQ.Model.CollectionCard> { }

    public class ValidateReplaceCardEvent : UnityEvent<MTGPQ.Model.CollectionCard, MTGPQ.Model.CollectionCard, bool> { }

    public class RemoveCardFromDeckEvent : UnityEvent<MTGPQ.Model.CollectionCard> { }

    public class ClearDeckEvent : UnityEvent { }

    public class FilterValueChangeEvent : UnityEvent { }

    public class ReplaceCardEvent : UnityEvent<MTGPQ.Model.CollectionCard> { }

    public class AutoFillEvent : UnityEvent {}

    public class ShowDetailsEvent : UnityEvent<MTGPQ.Model.CollectionCard> { }

    public class HideDetailsEvent : UnityEvent { }
}
