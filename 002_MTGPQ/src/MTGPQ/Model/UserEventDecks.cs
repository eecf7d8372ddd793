/*
 * Holds event decks in three nested dictionaries keyed by event id, then node id, then
 * planeswalker id, and converts them from and back to a serialized form whose leaves are lists of
 * card ids. Events whose decks are assigned per event store every deck under the node key "event",
 * and GetDeck and SetDeck both apply that remapping so they agree on the key. GetOrAddDeck joins
 * lookup and creation. ToSerializedFormat shares the live card lists instead of copying them.
 */
using System.Collections.Generic;
using System.Linq;
using MTGPQ.Data;

namespace MTGPQ.Model
{
    public class UserEventDecks
    {
        /// <summary>
        /// Outer key is the event id, the middle key is the node id or "event", and the inner key
        /// is the planeswalker id.
        /// </summary>
        private readonly Dictionary<string, Dictionary<string, Dictionary<string, DeckInfo>>> _eventDecks;


        /// <summary>
        /// CreateInfo copies each card list, so later changes to serializedContent do not reach the
        /// decks built here.
        /// </summary>
        public UserEventDecks(Dictionary<string, Dictionary<string, Dictionary<string, List<string>>>> serializedContent)
        {
            _eventDecks = new Dictionary<string, Dictionary<string, Dictionary<string, DeckInfo>>>();
            foreach (KeyValuePair<string, Dictionary<string, Dictionary<string, List<string>>>> eventData in serializedContent)
            {
                _eventDecks.Add(eventData.Key, new Dictionary<string, Dictionary<string, DeckInfo>>());
                foreach (KeyValuePair<string, Dictionary<string, List<string>>> planeNodeData in eventData.Value)
                {
                    _eventDecks[eventData.Key].Add(planeNodeData.Key, new Dictionary<string, DeckInfo>());
                    foreach (KeyValuePair<string, List<string>> decks in planeNodeData.Value)
                    {
                        DeckInfo info = CreateInfo(decks.Key, decks.Value);
                        _eventDecks[eventData.Key][planeNodeData.Key].Add(decks.Key, info);
                    }
                }
            }
        }

        public void Clear()
        {
            _eventDecks.Clear();
        }

        public DeckInfo GetOrAddDeck(GameEvent gameEvent, string nodeId, string planeswalkerId)
        {
            DeckInfo deckInfo = GetDeck(gameEvent, nodeId, planeswalkerId);

            if (deckInfo == null)
            {
                // A missing deck is created with no cards, along with any missing event or node
                // level.
                deckInfo = SetDeck(gameEvent, nodeId, planeswalkerId, new List<string>());
            }

            return deckInfo;
        }

        /// <summary>
        /// Returns null at whichever level is missing. The node id is remapped only after the event
        /// is found, so a per-event deck for event "e1" requested with node "n3" is read from
        /// ["e1"]["event"][planeswalkerId].
        /// </summary>
        public DeckInfo GetDeck(GameEvent gameEvent, string nodeId, string planeswalkerId)
        {
            Dictionary<string, Dictionary<string, DeckInfo>> eventData;
            if (!_eventDecks.TryGetValue(gameEvent.Id, out eventData))
            {
                return null;
            }

            if (gameEvent.Data.DeckAssignType == EventDeckAssignType.PerEvent)
            {
                nodeId = "event";
            }

            Dictionary<string, DeckInfo> planeNodeData;
            if (!eventData.TryGetValue(nodeId, out planeNodeData))
            {
                return null;
            }

            DeckInfo deck;
            return planeNodeData.TryGetValue(planeswalkerId, out deck) ? deck : null;
        }

        /// <summary>
        /// Creates any missing level, then makes the deck's cards match the given list.
        /// </summary>
        public DeckInfo SetDeck(GameEvent gameEvent, string nodeId, string planeswalkerId, List<string> cards)
        {
            string eventId = gameEvent.Id;

            if (gameEvent.Data.DeckAssignType == EventDeckAssignType.PerEvent)
            {
                nodeId = "event";
            }

            Dictionary<string, Dictionary<string, DeckInfo>> eventData;
            if (!_eventDecks.TryGetValue(eventId, out eventData))
            {
                eventData = new Dictionary<string, Dictionary<string, DeckInfo>>();
                _eventDecks.Add(eventId, eventData);
            }

            Dictionary<string, DeckInfo> planeNodeData;
            if (!eventData.TryGetValue(nodeId, out planeNodeData))
            {
                planeNodeData = new Dictionary<string, DeckInfo>();
                eventData.Add(nodeId, planeNodeData);
            }

            DeckInfo deckInfo;
            if (!planeNodeData.TryGetValue(planeswalkerId, out deckInfo))
            {
                deckInfo = CreateInfo(planeswalkerId, cards);
                planeNodeData.Add(planeswalkerId, deckInfo);
            }

            // When the caller passes the deck's own Cards list, clearing it first would empty it
            // before AddRange, so that case is skipped. A new deck already holds a copy from
            // CreateInfo, so the clear-and-add writes the same cards again.
            if (deckInfo.Cards != cards)
            {
                deckInfo.Cards.Clear();
                deckInfo.Cards.AddRange(cards);
            }

            return deckInfo;
        }

        public List<string> GetEventsList()
        {
            // Returns a new list, so removing events while iterating it does not disturb the
            // enumeration.
            return _eventDecks.Keys.ToList();
        }

        public void RemoveEvent(string eventId)
        {
            _eventDecks.Remove(eventId);
        }

        /// <summary>
        /// The inner lists are the decks' own Cards lists, so changing the returned structure
        /// changes the live decks.
        /// </summary>
        public Dictionary<string, Dictionary<string, Dictionary<string, List<string>>>> ToSerializedFormat()
        {
            Dictionary<string, Dictionary<string, Dictionary<string, List<string>>>> serializedContent = new Dictionary<string, Dictionary<string, Dictionary<string, List<string>>>>();
            foreach (KeyValuePair<string, Dictionary<string, Dictionary<string, DeckInfo>>> eventData in _eventDecks)
            {
                serializedContent.Add(eventData.Key, new Dictionary<string, Dictionary<string, List<string>>>());
                foreach (KeyValuePair<string, Dictionary<string, DeckInfo>> planeNodeData in eventData.Value)
                {
                    serializedContent[eventData.Key].Add(planeNodeData.Key, new Dictionary<string, List<string>>());
                    foreach (KeyValuePair<string, DeckInfo> decks in planeNodeData.Value)
                    {
                        serializedContent[eventData.Key][planeNodeData.Key].Add(decks.Key, decks.Value.Cards);
                    }
                }
            }

            return serializedContent;
        }

        /// <summary>
        /// Copies the given cards, or starts empty when cards is null. Every deck made here is
        /// marked completed, as an event deck and not a theme deck, with an empty wishlist and the
        /// name key "General_EventDeck".
        /// </summary>
        public static DeckInfo CreateInfo(string planeswalkerId, List<string> cards = null)
        {
            DeckInfo deckInfo = new DeckInfo
            {
                Cards = cards != null ? new List<string>(cards) : new List<string>(),
                PlaneswalkerId = planeswalkerId,
                Completed = true,
                IsEventDeck = true,
                Name = "General_EventDeck",
                Wishlist = new List<string>(),
                IsThemeDeck = false,
            };

            return deckInfo;
        }
    }
}
