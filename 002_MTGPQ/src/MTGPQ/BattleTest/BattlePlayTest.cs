/*
 * Builds a test battle from inspector-set BattleParams and publishes it on ApplicationContextProxy
 * for the battle code to pick up. Start keeps the object across scenes, starts the Init coroutine
 * and listens for the menu's Restart event. Init resets the profile, waits for the planeswalker
 * database and the database service to finish loading, then calls SetupEncounter once.
 * SetupEncounter makes an opponent entity carrying EncounterData, a player planeswalker and deck,
 * and an Encounter. It then swaps in any special rules, objectives and tutorial events from the
 * params. OnRestart repeats SetupEncounter with the same params and the database kept by Init.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using MTGPQ.Events;
using UnityEngine;
using MTGPQ.Service;
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.Controller;

namespace MTGPQ.BattleTest
{

    public class BattlePlayTest : MonoBehaviour
    {
        /// <summary>
        /// Dereferenced in Start with no null check, so it must be assigned before the component
        /// starts.
        /// </summary>
        public GameMenuEventDispatcher m_pGameMenuEventDispatcher;
        /// <summary>
        /// Besides the two PlayerParams, SetupEncounter reads m_pSpecialRules, m_pObjectives and
        /// m_pTutorials from this object, so those must also be non-null.
        /// </summary>
        public BattleParams m_pBattleParams;
        /// <summary>
        /// Assigned only inside Init, before its wait loop; OnRestart passes this field back to
        /// SetupEncounter.
        /// </summary>
        IPlaneswalkerDatabase m_pPwDatabase = null;

        protected void Start()
        {
            // Keeps this object, and with it the Restart listener added below, alive when the
            // battle scene loads.
            DontDestroyOnLoad(gameObject);
            StartCoroutine(Init());
            m_pGameMenuEventDispatcher.AddListener(GameMenuEvents.Restart, OnRestart);
        }

        /// <summary>
        /// Unity editor callback that fills default params when the component is added or reset in
        /// the inspector: both sides get the same planeswalker id and the same ten card ids.
        /// Special rules, objectives and tutorials are not set here.
        /// </summary>
        protected void Reset()
        {
            m_pBattleParams = new BattleParams
            {
                m_pPayer = new PlayerParams
                {
                    m_sPlaneswalker = "2e4c0329-f064-4792-9e84-08f1f888f20a",
                    m_lCards = new List<string>()
                    {
                        "42436582-74cb-46ac-a0fe-f7ede641ba56",
                        "5cc326b5-8f62-4177-826b-8223e137afb5",
                        "d81899f5-3b13-496c-9ef0-e81a8f8d697b",
                        "4fb636c5-bc0f-40dc-8cb1-1a3123ff5756",
                        "c18ba9a6-df29-46c5-946f-0749f2de4db9",
                        "425aa730-63ff-45e6-ac8e-9f2550a8e217",
                        "db70c007-180d-48d2-89fc-73d7d12ec5de",
                        "89b9b548-a16d-42dd-abdc-b787912ec92c",
                        "76f2d9db-d0cd-4dbc-8189-d594bcbfa8c0",
                        "fc1d69a7-ff6d-41d9-90ee-33d498d340f7"
                    }
                },
                m_pOpponent = new PlayerParams
                {
                    m_sPlaneswalker = "2e4c0329-f064-4792-9e84-08f1f888f20a",
                    m_lCards = new List<string>()
                    {
                        "42436582-74cb-46ac-a0fe-f7ede641ba56",
                        "5cc326b5-8f62-4177-826b-8223e137afb5",
                        "d81899f5-3b13-496c-9ef0-e81a8f8d697b",
                        "4fb636c5-bc0f-40dc-8cb1-1a3123ff5756",
                        "c18ba9a6-df29-46c5-946f-0749f2de4db9",
                        "425aa730-63ff-45e6-ac8e-9f2550a8e217",
                        "db70c007-180d-48d2-89fc-73d7d12ec5de",
                        "89b9b548-a16d-42dd-abdc-b787912ec92c",
                        "76f2d9db-d0cd-4dbc-8189-d594bcbfa8c0",
                        "fc1d69a7-ff6d-41d9-90ee-33d498d340f7"
                    }
                }
            };
        }

        /// <summary>
        /// Order matters: the profile is reset and flagged before the databases are queried, and
        /// models are rebuilt only after both wait loops finish. Each loop yields one frame per
        /// check.
        /// </summary>
        protected IEnumerator Init()
        {
            ApplicationContextProxy.ResetPlayerProfile();

            ApplicationContextProxy.UserProfile.ValidInfo = true;
            ApplicationContextProxy.UserProfile.IgnoreServer = true;
            m_pPwDatabase = ApplicationContextProxy.StaticDatabaseLocator.Get<IPlaneswalkerDatabase>();

            while (!m_pPwDatabase.Initialized)
            {
                yield return null;
            }

            InitializeDBService pDatabaseService = ApplicationContextProxy.ServiceLocator.Get<InitializeDBService>();
            while (pDatabaseService.NeedsInitialization())
            {
                yield return null;
            }

            ApplicationContextProxy.UserProfile.Initialize();
            ApplicationContextProxy.UserProfile.RebuildModels(false, false, false, false);
            // Runs once per Init; later setups come only from OnRestart.
            SetupEncounter(m_pBattleParams, m_pPwDatabase);
        }

        /// <summary>
        /// The opponent is described only by data (an EncounterData component), while the player
        /// gets live Planeswalker and Deck objects. Lists from the params replace the encounter's
        /// own lists only when the params hold at least one entry.
        /// </summary>
        protected void SetupEncounter(BattleParams pBattleParams, IPlaneswalkerDatabase pPwDatabase)
        {
            // Create Opponent Entity
            Entity pOpponent = new Entity(Guid.NewGuid());

            // Create Encounter Data
            EncounterData pEncounterData = new EncounterData
            {
                Id = Guid.NewGuid().ToString(),
                Deck = CreateDeckInfo(pBattleParams.m_pOpponent),
                Planeswalker = CreatePlaneswalkerInfo(pBattleParams.m_pOpponent),
                VanguardAbilityResolver = "Prefab_AI_VanguardAbilityReasoner",
                Environment = "151053d7-98d2-495a-b27d-c2fa56b62d16",
                TutorialEventsRef = new List<string>()
            };

            // The encounter reads its opponent deck, planeswalker and environment from this
            // component, so it is attached before Encounter.Create.
            pOpponent.AddComponent(pEncounterData);

            // Create Player Profile
            Planeswalker pPayerPlaneswalker = new Planeswalker(
                pPwDatabase.GetPlaneswalker(pBattleParams.m_pPayer.m_sPlaneswalker),
                CreatePlaneswalkerInfo(pBattleParams.m_pPayer),
                false);

            // The player deck needs an entity that already holds a DeckData component, so the
            // component is added before the Deck is built.
            Entity pPayer = new Entity(Guid.NewGuid());
            DeckData pDeckData = CreateDeckData(pBattleParams.m_pPayer);
            pPayer.AddComponent(pDeckData);

            Deck pPayerDeck = new Deck(pPayer, CreateDeckInfo(pBattleParams.m_pPayer));

            // Create Encounter
            Encounter pEncounter = Encounter.Create(pOpponent, new EncounterInfo()
            {
                Unlocked = true,
                Objectives = new List<ObjectiveInfo>()
            }, pPayerPlaneswalker, pPayerDeck, null, null);

            // Special Rules
            List<EncounterSpecialRule> pSpecialRules = pEncounter.GetSpecialRules();
            // Empty data lists leave the encounter's own special rules in place; a non-empty list
            // replaces them all. Objectives and tutorials below follow the same rule.
            List<EncounterSpecialRuleData> pSpecialRulesData = pBattleParams.m_pSpecialRules.GetDataList();

            if (pSpecialRulesData.Count > 0)
            {
                pSpecialRules.Clear();

                foreach (var item in pSpecialRulesData)
                {
                    pSpecialRules.Add(EncounterSpecialRule.Create(item));
                }
            }

            // Objectives
            List<EncounterObjective> pObjectives = pEncounter.GetObjectives();
            List<ObjectiveData> pObjectivesData = pBattleParams.m_pObjectives.GetDataList();

            if (pObjectivesData.Count > 0)
            {
                pObjectives.Clear();

                foreach (var item in pObjectivesData)
                {
                    // Each objective from the params starts unlocked and not completed.
                    pObjectives.Add(EncounterObjective.Create(item, new ObjectiveInfo
                    {
                        Completed = false,
                        Unlocked = true
                    }));
                }
            }

            List<EncounterTutorialEvent> pTutorials = pEncounter.GetTutorialEvents();
            List<EncounterTutorialEventData> pTutorialsData = pBattleParams.m_pTutorials.GetDataList();

            if (pTutorialsData.Count > 0)
            {
                pTutorials.Clear();

                foreach (var item in pTutorialsData)
                {
                    var pTutorialEvent = EncounterTutorialEvent.Create(item);
                    // Each tutorial event is linked back to this encounter before it joins the
                    // list.
                    pTutorialEvent.Encounter = pEncounter;
                    pTutorials.Add(pTutorialEvent);
                }

                // The tutorial flag follows whether the params supplied tutorial events, so a
                // restart with other params resets it.
                pEncounterData.IsTutorial = true;
            }
            else
            {
                pEncounterData.IsTutorial = false;
            }

            // Publishes the result; both values are replaced on every setup, including restarts.
            ApplicationContextProxy.Encounter = pEncounter;
            ApplicationContextProxy.BattlePlayerParams = pBattleParams;
        }

        /// <summary>
        /// A new random Id is made on each call, so every setup yields a deck with a different id.
        /// </summary>
        protected DeckData CreateDeckData(PlayerParams pPlayerParams)
        {
            DeckData pDeckData = new DeckData
            {
                Cards = pPlayerParams.m_lCards,
                Id = Guid.NewGuid().ToString()
            };

            return pDeckData;
        }

        /// <summary>
        /// Reads the same card list and planeswalker id as CreateDeckData and
        /// CreatePlaneswalkerInfo, so all three stay consistent for a side.
        /// </summary>
        protected DeckInfo CreateDeckInfo(PlayerParams pPlayerParams)
        {
            DeckInfo pDeckInfo = new DeckInfo
            {
                Cards = pPlayerParams.m_lCards,
                PlaneswalkerId = pPlayerParams.m_sPlaneswalker
            };

            return pDeckInfo;
        }

        /// <summary>
        /// Damage taken and experience come straight from the params, letting a test start a
        /// planeswalker already damaged or levelled.
        /// </summary>
        protected PlaneswalkerInfo CreatePlaneswalkerInfo(PlayerParams pPlayerParams)
        {
            PlaneswalkerInfo pPlaneswalkerInfo = new PlaneswalkerInfo
            {
                StaticId = pPlayerParams.m_sPlaneswalker,
                DamageTaken = pPlayerParams.m_iDamageTaken,
                Xp = pPlayerParams.m_iExp
            };

            return pPlaneswalkerInfo;
        }

        /// <summary>
        /// Rebuilds a fresh encounter from the current params without rerunning Init's profile
        /// reset or database waits.
        /// </summary>
        protected void OnRestart()
        {
            SetupEncounter(m_pBattleParams, m_pPwDatabase);
        }
    }
}
