using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.Utilities;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using TMPro;
using Lorrorio.Core;

public class PlayerDebugCard : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI _cardName;                 // Name of the card

    [SerializeField] private Image m_pCardTypeImage;

    [Header("Card Image Types")]
    [SerializeField] private Sprite m_pCreatureSprite;
    [SerializeField] private Sprite m_pSupportSprite;
    [SerializeField] private Sprite m_pSpellSprite;

    [Header("Move Buttons")]
    [SerializeField] private Button _MoveToOutOfGameButton;             // Moves the card to the Out of Game location
    [SerializeField] private Button _MoveToExileButton;                 // Moves the card to the Exile location
    [SerializeField] private Button _MoveToGraveyardButton;             // Moves the card to the Graveyard location

    private Card m_Card;

    CoreTask task = null;

    // Initializes the debug card's data: Makes buttons work and make the card name appear
    public void InitializeCardData(Card pCard, UnityAction pUpdateListCallback)
    {
        // The card is kept so the button handlers, which take no arguments, know which card to
        // move.
        m_Card = pCard;

        _cardName.text = m_Card.name;

        // The checks run in this order, so a card reporting more than one type shows the first
        // match. A card of none of these keeps the image's previous sprite.
        if (m_Card.IsCreature)
        {
            m_pCardTypeImage.sprite = m_pCreatureSprite;
        }
        else if (m_Card.IsSupport)
        {
            m_pCardTypeImage.sprite = m_pSupportSprite;
        }
        else if (m_Card.IsSpell)
        {
            m_pCardTypeImage.sprite = m_pSpellSprite;
        }

        // Listeners are rebound on every call because this object is pooled and reused for other
        // cards.
        InitializeButtons(pUpdateListCallback);
        // The button for the card's current zone is disabled, so the panel does not offer moving
        // the card where it already is.
        switch (m_Card.Location)
        {
            case LocationType.Graveyard:
                _MoveToGraveyardButton.interactable = false;
                break;
            case LocationType.Exile:
                _MoveToExileButton.interactable = false;
                break;
        }
    }

    /// <summary>
    /// Initializes the buttons to make them do something
    /// </summary>
    private void InitializeButtons(UnityAction pUpdateListCallback)
    {
        // Pooled cards are re-initialized on every refresh. Clearing first keeps one click from
        // moving a card several times.
        _MoveToOutOfGameButton.onClick.RemoveAllListeners();
        _MoveToExileButton.onClick.RemoveAllListeners();
        _MoveToGraveyardButton.onClick.RemoveAllListeners();

        // The combined delegate runs the move first, then the list refresh callback.
        _MoveToOutOfGameButton.onClick.AddListener((UnityAction)MoveCardToOutOfGame + pUpdateListCallback);
        _MoveToExileButton.onClick.AddListener((UnityAction)MoveCardToExile + pUpdateListCallback);
        _MoveToGraveyardButton.onClick.AddListener((UnityAction)MoveCardToGraveyard + pUpdateListCallback);
    }

    /// <summary>
    /// Moves the Card to the Out of Game zone
    /// </summary>
    private void MoveCardToOutOfGame()
    {
        // Only the latest move task is kept here; an earlier one keeps running on the helper.
        task = DoMoveCardToOutOfGame(m_Card);
    }
    /// <summary>
    /// This move uses the controller's CardController, while the graveyard and exile moves use the
    /// owner's.
    /// </summary>
    public static CoreTask DoMoveCardToOutOfGame(Card pCard)
    {
        CoreTask task = CoreTask.Wrap(pCard.Controller.CardController.DoMoveCardToOutOfGame(pCard, true));

        // The task runs on the shared CoroutineHelper, so deactivating this pooled card during the
        // list refresh does not stop the move.
        if (task.Prime())
            SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(task);

        // The move is recorded as soon as it starts, not when it completes.
        GameDebugUtils.GetInputRecorder().MoveCard(pCard.Id, LocationType.OutOfGame);

        return task;
    }

    /// <summary>
    /// Move the Card to the Graveyard zone
    /// </summary>
    private void MoveCardToGraveyard()
    {
        task = DoMoveCardToGraveyard(m_Card);
    }
    public static CoreTask DoMoveCardToGraveyard(Card pCard)
    {
        CoreTask task = CoreTask.Wrap(pCard.Owner.CardController.DoMoveCardToGraveyard(pCard, StackPosition.Last, true, true));

        if (task.Prime())
            SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(task);

        GameDebugUtils.GetInputRecorder().MoveCard(pCard.Id, LocationType.Graveyard);

        return task;
    }

    /// <summary>
    /// Moves the Card to the Exile zone
    /// </summary>
    private void MoveCardToExile()
    {
        task = DoMoveCardToExile(m_Card);
    }
    public static CoreTask DoMoveCardToExile(Card pCard)
    {
        CoreTask task = CoreTask.Wrap(pCard.Owner.CardController.DoMoveCardToExile(pCard, pCard.Controller, null, false, true));

        if (task.Prime())
            SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(task);

        GameDebugUtils.GetInputRecorder().MoveCard(pCard.Id, LocationType.Exile);

        return task;
    }
}
