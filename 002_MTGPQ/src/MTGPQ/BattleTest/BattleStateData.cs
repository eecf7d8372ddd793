/*
 * Serializable containers for a battle snapshot: board gems as strings, and for each side its
 * damage, effect and stat strings, transform flag, and cards grouped by zone. Each card holds its
 * id plus stat and effect strings.
 */
using MTGPQ.Model;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MTGPQ.BattleTest
{
    [Serializable]
    public class EncounterStateData
    {
        public List<string> m_lBoardGems;
        public PlayerStateData m_pPlayer;
        public PlayerStateData m_pOpponent;
    }

    [Serializable]
    public class PlayerStateData
    {
        public int m_iDamageTaken;
        public string m_sEffects;
        public string m_sStats;
        public bool m_bTransformed;
        public List<CardStateData> m_lHand;
        public List<CardStateData> m_lLibrary;
        public List<CardStateData> m_lGraveyard;
        public List<CardStateData> m_lExile;
        public List<CardStateData> m_lCreatures;
        public List<CardStateData> m_lSupport;
    }

    [Serializable]
    public class CardStateData
    {
        public string m_sId;
        public string m_sStats;
        public string m_sEffects;
    }
}
