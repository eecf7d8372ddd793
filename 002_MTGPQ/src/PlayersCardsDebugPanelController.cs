using MTGPQ.Controller;
using MTGPQ.Model;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Lorrorio.Core;

public class PlayersCardsDebugPanelController : MonoBehaviour
{
    /// <summary>
    /// Each zone has its own pool of debug card objects. The pools only grow: objects are hidden
    /// when not needed and reused on the next refresh, never destroyed.
    /// </summary>
    [SerializeField] private List<GameObject> _libraryDebugCards = new List<GameObject>();
    [SerializeField] private List<GameObject> _graveyardDebugCards = new List<GameObject>();
    [SerializeField] private List<GameObject> _exileDebugCards = new List<GameObject>();

    [SerializeField] private GameObject _opponentCardsPanel;            // The debug panel with all the cards
    [SerializeField] private GameObject _loopPreventOptions;            // The loop prevention options
    [SerializeField] private GameObject _battleLogOptions;              // The loop battle log options
    [SerializeField] private GameObject _shuffleOptions;                // The shuffle options
    [SerializeField] private GameObject _planeswalkerAbilitiesCardsOptions; // The planeswalker abilities options
    [SerializeField] private Image _backgroundImage;                    // The background image of the debug stuff
    [SerializeField] private GameObject _debugPanel;                    // The debug panel
    [SerializeField] private Text _toggleButtonText;                    // The text on the button to toggle all the enemy's cards visibility
    [SerializeField] private Text _TChangePlaneswalkerButtonText;       // The text on the button to test Planeswalker abilities
    [SerializeField] private GameObject _prefabOpponentDebugCard;       // The reference to the opponent's card debug prefab
    [SerializeField] private Transform _libraryList;                    // The list of the opponent's cards in the library
    [SerializeField] private Transform _graveyardList;                  // The list of the opponent's cards in the graveyard
    [SerializeField] private Transform _exileList;                      // The list of the opponent's cards in the exile zone

    [Header("Card counts")]
    [SerializeField] private TextMeshProUGUI m_LibraryCardCount;
    [SerializeField] private TextMeshProUGUI m_GraveyardCardCount;
    [SerializeField] private TextMeshProUGUI m_ExileCardCount;

    private RectTransform _debugPanelTransform;
    private Color _defaultBGColor;
    private Color _transparentColor;
    private bool isOpponentCardListsOn;                                 // Is the opponent's card lists visible?

    CoreTask task = null;

    PlayerController cardController = null;

    bool isPlayer = false;

    /// <summary>
    /// Inits all the variables
    /// </summary>
    void Start()
    {
        // The panel starts on the AI player, with isPlayer false to match. ChangeCardController
        // flips both together.
        cardController = GameController.Instance.GetAIPlayer();
        isOpponentCardListsOn = false;

        // The original background colour is captured so hiding the lists can restore it.
        _defaultBGColor = _backgroundImage.color;
        _transparentColor = new Color(0, 0, 0, 0);

        _debugPanelTransform = _debugPanel.GetComponent<RectTransform>();
    }

    /// <summary>
    /// Updates the contents of the card lists
    /// </summary>
    public void UpdateCardsLists()
    {
        // Hiding and refilling run as separate coroutines. RemoveCardsFromLists does all its work
        // before its only yield, while InitializeList waits a frame first, so stale objects are
        // hidden before the lists are refilled.
        task = CoreTask.Wrap(RemoveCardsFromLists());
        if (task.Prime())
            SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(task);
        // After this method, the task field holds only the exile list's task.
        task = CoreTask.Wrap(InitializeList(cardController.Player.Library, _libraryDebugCards, _libraryList, m_LibraryCardCount));
        if (task.Prime())
            SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(task);
        task = CoreTask.Wrap(InitializeList(cardController.Player.Graveyard, _graveyardDebugCards, _graveyardList, m_GraveyardCardCount));
        if (task.Prime())
            SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(task);
        task = CoreTask.Wrap(InitializeList(cardController.Player.Exile, _exileDebugCards, _exileList, m_ExileCardCount));
        if (task.Prime())
            SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(task);
    }

    /// <summary>
    /// Changes the cards controller for the debug
    /// </summary>
    public void ChangeCardController()
    {
        StringBuilder builder = new StringBuilder("Current player: ");
        // isPlayer still holds the previous choice here: true means the human was shown, so switch
        // back to the AI. The label names the newly selected side first.
        if (isPlayer)
        {
            builder.Append("Enemy; Change to Player");
            cardController = GameController.Instance.GetAIPlayer();
        }
        else
        {
            builder.Append("Player; Change to Enemy");
            cardController = GameController.Instance.GetHumanPlayer();
        }

        isPlayer = !isPlayer;

        _TChangePlaneswalkerButtonText.text = builder.ToString();
        UpdateCardsLists();
    }

    /// <summary>
    /// Removes all the cards from the lists
    /// </summary>
    private IEnumerator RemoveCardsFromLists()
    {
        foreach (Transform gameObject in _libraryList)
        {
            gameObject.gameObject.SetActive(false);
        }

        foreach (Transform gameObject in _graveyardList)
        {
            gameObject.gameObject.SetActive(false);
        }

        foreach (Transform gameObject in _exileList)
        {
            gameObject.gameObject.SetActive(false);
        }

        yield break;
    }

    /// <summary>
    /// Initializes the queried game object list
    /// </summary>
    /// <param name="pCardStack"></param>
    /// <param name="pDebugCardList"></param>
    /// <param name="parent"></param>
    private IEnumerator InitializeList(CardStack pCardStack, List<GameObject> pDebugCardList, Transform parent, TextMeshProUGUI pCardCount)
    {
        // This waits one frame before reading the stack; see UpdateCardsLists.
        yield return 0;
        List<Card> cards = pCardStack.GetCards();

        // Only the shortfall is instantiated. 12 cards with 8 pooled objects creates 4; 5 cards
        // with 8 pooled creates none, and the last 3 stay hidden.
        int sizeDif = cards.Count - pDebugCardList.Count;

        if (sizeDif > 0)
        {
            for (int i = 0; i < sizeDif; ++i)
            {
                GameObject temp = Instantiate(_prefabOpponentDebugCard, parent);
                SetGameObjectPositionAndScale(temp);
                pDebugCardList.Add(temp);
            }
        }

        for (int i = 0; i < cards.Count; ++i)
        {
            // Passing UpdateCardsLists means every move button refreshes all three lists
            // afterwards.
            pDebugCardList[i].GetComponent<PlayerDebugCard>().InitializeCardData(cards[i], UpdateCardsLists);
            pDebugCardList[i].SetActive(true);
        }

        // The count reflects the stack, not the number of pooled objects.
        pCardCount.text = cards.Count.ToString();
    }

    /// <summary>
    /// Sets the game object rect transform to the same rect transform as the one's calling list
    /// </summary>
    /// <param name="gameObject"></param>
    private void SetGameObjectPositionAndScale(GameObject gameObject)
    {
        // Resetting after parenting puts a new card at its parent's origin at unit scale, whatever
        // the prefab stored.
        gameObject.transform.localPosition = Vector3.zero;
        gameObject.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// Toggles the enemy's cards lists on or off
    /// </summary>
    public void ToggleOpponentCardLists()
    {
        isOpponentCardListsOn = !isOpponentCardListsOn;
        if (isOpponentCardListsOn)  // Display
        {
            _backgroundImage.color = _transparentColor;
            // The show and hide branches shift the panel by +55 and -55. They must stay paired or
            // the panel drifts on each toggle.
            _debugPanelTransform.localPosition += new Vector3(0, 55, 0);
            _opponentCardsPanel.SetActive(true);
            _loopPreventOptions.SetActive(false);
            _battleLogOptions.SetActive(false);
            _shuffleOptions.SetActive(false);
            _planeswalkerAbilitiesCardsOptions.SetActive(false);
            _toggleButtonText.text = "Hide Players's cards Lists";

            UpdateCardsLists();
        }
        else                        // Hide
        {
            _backgroundImage.color = _defaultBGColor;
            _debugPanelTransform.localPosition += new Vector3(0, -55, 0);
            _opponentCardsPanel.SetActive(false);
            _loopPreventOptions.SetActive(true);
            _battleLogOptions.SetActive(true);
            _shuffleOptions.SetActive(true);
            _planeswalkerAbilitiesCardsOptions.SetActive(true);
            _toggleButtonText.text = "Show Players's cards Lists";

            // Hiding only deactivates the pooled objects; they are reused the next time the lists
            // open.
            task = CoreTask.Wrap(RemoveCardsFromLists());
            if (task.Prime())
                SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(task);
        }
    }
}
