/*
 * Groups lists of cards, planeswalkers, claimable rewards, guild token ids, decks and favorite
 * decks, each created empty so callers can add to them without a null check.
 */
using MTGPQ.Data;
using System.Collections.Generic;
using UnityEngine;


namespace MTGPQ.Service {
    public class InfoItems {
        public List<CardInfo> Cards = new List<CardInfo>();
        public List<PlaneswalkerInfo> Planeswalkers = new List<PlaneswalkerInfo>();
        public List<ClaimableRewardInfo> ClaimableRewards = new List<ClaimableRewardInfo>();
        public List<string> EditGuildTokenIds = new List<string>();
        public List<DeckInfo> Decks = new List<DeckInfo>();
        public List<FavoriteDeckInfo> FavoriteDecks = new List<FavoriteDeckInfo>();
    }
}
