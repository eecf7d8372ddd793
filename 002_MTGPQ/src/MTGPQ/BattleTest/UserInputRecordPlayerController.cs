/*
 * Replays a recorded list of battle inputs against the live game, acting as the player's input
 * controller for play tests. SetInputData positions an enumerator on the first recorded input.
 * Each frame, Update calls UpdateInput, which executes the current input once the task started by
 * an earlier input is Done, then advances. Target selections run on their own task and are filled
 * in when the game passes requests to SetSelectionRequest. Replay runs automatically by default;
 * Return toggles a step mode in which Space executes one input.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Lorrorio.Core;
using Solmevio.Trigger;
using System;

using MTGPQ.Controller;
using MTGPQ.Model;
using MTGPQ.Selectors;
using MTGPQ.Utilities;
using MTGPQ.Data;
using MTGPQ.Effects;
using MTGPQ.View;

using Card = MTGPQ.Model.Card;

namespace MTGPQ.BattleTest
{
    public class UserInputRecordPlayerController : UserInputController
    {
        /// <summary>
        /// Kept alongside the enumerator built from it; replay reads only the enumerator.
        /// </summary>
        protected EncounterInputData                    m_pEncounterInputData;
        /// <summary>
        /// Points at the input to execute next, and becomes null once the recording is exhausted,
        /// so GetCurrentInput then reports the end.
        /// </summary>
        protected IEnumerator<BattleInputData>          m_pEnumerator;
        /// <summary>
        /// Task started by the last non-selection input that needs time, such as an exile, draw,
        /// cast, ability or move; every input except SelectTarget waits for it to finish.
        /// </summary>
        protected CoreTask                              m_pCurrentTask;
        /// <summary>
        /// Task running WaitSelectTarget; only the next SelectTarget input waits on it, so it is
        /// tracked apart from m_pCurrentTask.
        /// </summary>
        protected CoreTask                              m_pSelectionTask;
        /// <summary>
        /// Set by SetSelectionRequest and read and cleared by WaitSelectTarget, which waits until
        /// it is non-null.
        /// </summary>
        protected SelectionRequest                      m_pSelectionRequest;
        /// <summary>
        /// Optional second request, filled from parameter 1 of the SelectTarget input when present.
        /// </summary>
        protected SelectionRequest                      m_pRequestRest;
        protected DebugPanelController                  m_pDebugPanelController;
        /// <summary>
        /// True runs inputs on every frame; false replays only on Space. Set to false when the
        /// recording ends.
        /// </summary>
        private   bool                                  m_bEnabled = true;


        /// <summary>
        /// MoveNextInput runs at once, because a fresh enumerator sits before the first element and
        /// GetCurrentInput would otherwise return its undefined Current.
        /// </summary>
        public void SetInputData(EncounterInputData pEncounterInputData)
        {
            m_pEncounterInputData = pEncounterInputData;
            if (pEncounterInputData != null)
            {
                m_pEnumerator = pEncounterInputData.GetInputs().GetEnumerator();
                MoveNextInput();
            }
        }

        protected override void Update()
        {
            base.Update();

            // Return switches between automatic replay and step mode, where each Space press tries
            // one input.
            if (Input.GetKeyDown(KeyCode.Return))
            {
                m_bEnabled = !m_bEnabled;
                Debug.Log("Test Infinite is now : " + m_bEnabled);
            }

            UpdateInput();
        }

        public override void Enable()
        {
            base.Enable();
        }

        public override void Disable()
        {
            base.Disable();
        }

        /// <summary>
        /// Executes at most one input per call. Trace for a recording of CastCard, SelectTarget,
        /// Finish: CastCard runs with no pending task and sets m_pCurrentTask; on the next call
        /// SelectTarget checks only m_pSelectionTask, which is null, so it runs while the cast is
        /// still going; Finish then waits until m_pCurrentTask is Done.
        /// </summary>
        protected void UpdateInput()
        {
            bool bExecuteInput = false;

            if (m_bEnabled)
            {
                bExecuteInput = true;
            } 
            else if (Input.GetKeyDown(KeyCode.Space))
            {
                bExecuteInput = true;
            }

            if (bExecuteInput)
            {
                BattleInputData pData = GetCurrentInput();
                // A null input means the enumerator is gone or yielded a null item; auto mode
                // stops and listeners are told the recording has ended.
                if(pData == null)
                {
                    m_bEnabled = false;
                    RenrenorTriggerManager.TriggerEvent(BattlePlayTestEvents.OnFinishRecordedInputs);
                    Debug.Log("Finish");
                }
                else
                {
                    // A SelectTarget input must not wait on m_pCurrentTask, because the selection
                    // it answers is usually requested while that task is still running.
                    if (pData.InputType == InputType.SelectTarget)
                    {
                        bExecuteInput = UpdateTask(ref m_pSelectionTask);
                    }
                    else
                    {
                        bExecuteInput = UpdateTask(ref m_pCurrentTask);
                    }
                

                    // When the gating task is still running, the same input is retried on a later
                    // call; nothing advances.
                    if (bExecuteInput)
                    {
                        // Finish has no case in ExecuteInput, so beyond this log it only raises
                        // OnInputExecuted.
                        if (pData.InputType == InputType.Finish)
                        {
                            Debug.Log("Finish Turn");
                        }
                        else
                        {
                            Debug.Log("Type: " + pData.InputType);
                        }

                        ExecuteInput(pData);
                        MoveNextInput();
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when the slot is empty or its task is Done, clearing a finished task
        /// through the ref so the next check sees an empty slot. Returns false only while a task is
        /// still running.
        /// </summary>
        protected bool UpdateTask(ref CoreTask pTaskToCheck)
        {
            bool bReturn = true;
            if (pTaskToCheck != null)
            {
                if (!pTaskToCheck.Done)
                {
                    bReturn = false;
                }
                else
                {
                    pTaskToCheck = null;
                }
            }
            
            return bReturn;
        }


        /// <summary>
        /// Returns true only when a non-null input is now current. At the end of the sequence it
        /// nulls the enumerator, so later GetCurrentInput calls return null.
        /// </summary>
        protected bool MoveNextInput()
        {
            bool bReturn = false;

            if (m_pEnumerator != null)
            {
                if (m_pEnumerator.MoveNext())
                {
                    if (m_pEnumerator.Current != null)
                    {
                        bReturn = true;
                    }
                }
                else
                {
                    Debug.Log("Finished");
                    m_pEnumerator = null;
                }
            }

            return bReturn;
        }

        protected BattleInputData GetCurrentInput()
        {
            if (m_pEnumerator == null)
            {
                return null;
            }
            return m_pEnumerator.Current;
        }

        /// <summary>
        /// OnInputExecuted fires before the switch for every non-null input, including types with
        /// no case here. Inputs that start a coroutine store its task so UpdateInput holds back the
        /// next input until it completes.
        /// </summary>
        protected void ExecuteInput(BattleInputData pInputData)
        {
            if (pInputData != null)
            {
                RenrenorTriggerManager.TriggerEvent(BattlePlayTestEvents.OnInputExecuted, this, pInputData);
                switch(pInputData.InputType)
                {
                    case InputType.SwapGem:
                    {
                        SwapGemInputData pSwapGemData = new SwapGemInputData(pInputData);
                        // SwapGemInputData reads the two board points from the raw input; the swap
                        // goes through the board's event dispatcher rather than a direct board
                        // call.
                        BoardController.BoardView.BoardEventDispatcher.OnSwapGems.Invoke(pSwapGemData.GetPointA(), pSwapGemData.GetPointB(), false);
                        break;
                    }

                    case InputType.SwapCard:
                    {
                        // Card slot swaps always act for the local player's id, not an id read
                        // from the recording.
                        string pPlayerId = PlayerController.Player.Id;
                        string pCardId   = pInputData.GetParamString(0);
                        int    nIndex    = pInputData.GetParamInt(1);

                        GameController.Instance.OnSwapCardSlots(pPlayerId, pCardId, nIndex);
                        break;
                    }

                    case InputType.ToggleDisableCard:
                    {
                        string pCardId = pInputData.GetParamString(0);
                        // The card is looked up first through the local player's card controller
                        // so the hand view can perform the toggle. When the card is found but has
                        // no view, nothing happens.
                        CardController pCardController = PlayerController.CardController;
                        Card pCard = pCardController.GetCard(pCardId);
                        if(pCard != null)
                        {
                            UGUICardView pCardView = pCardController.CardHandView.GetCardView(pCard);
                            if(pCardView != null)
                            {
                                pCardView.OnAutoCastToggle();
                            }
                        }
                        else
                        {
                            // Fallback for cards that controller does not return: the auto-cast
                            // flag is flipped on the model directly, with no view update.
                            pCard = Card.GetCardById(pCardId);
                            if(pCard != null)
                            {
                                pCard.Castable.AutoCastEnabled = !pCard.Castable.AutoCastEnabled;
                            }
                            else
                            {
                                Debug.LogError(string.Format("Could not find Card with id: \"{0}\"", pCardId));
                            }
                        }
                        break;
                    }

                    case InputType.ExileCard:
                    {
                        string pCardId = pInputData.GetParamString(0);
                        Card pCard = Card.GetCardById(pCardId);
                        // The exile runs as m_pCurrentTask and is started only when Prime returns
                        // true.
                        m_pCurrentTask = CoreTask.Wrap(DoExileCard(pCard));
                        if (m_pCurrentTask.Prime())
                        {
                            StartCoroutine(m_pCurrentTask);
                        }
                        break;
                    }


                    case InputType.TransformCard:
                    {
                        string pCardId = pInputData.GetParamString(0);
                        CardController pCardController = PlayerController.CardController;
                        Card pCard = pCardController.GetCard(pCardId);
                        // GetSplitCard is called on whatever GetCard returns, so the recorded id
                        // must name a card held by the local player's controller.
                        SplitCard pSplitCard = pCard.GetSplitCard();
                        pSplitCard.SetBackSide(!pSplitCard.IsBackSide());
                        pCardController.UpdateView();
                        break;
                    }

                    case InputType.PlaneswalkerAbility:
                    {
                        // Parameter 0 is the ability index. It defaults to -1, so a missing index
                        // skips the cast.
                        int nIndex = pInputData.GetParamInt(0, -1);
                        if(nIndex >= 0)
                        {
                            GameController.OnCastPlaneswalkerAbility(PlayerController.Player.Id, nIndex);
                            
                        }
                        break;
                    }


                    case InputType.CardAbility:
                    {
                        string pCardId = pInputData.GetParamString(0);
                        Card pCard = Card.GetCardById(pCardId);
                        // Parameter 1 is the ability index, defaulting to -1. The card is looked
                        // up globally and activated through its own controller's CardController,
                        // not the local player's.
                        int nIndex = pInputData.GetParamInt(1, -1);
                        if(nIndex >= 0)
                        {
                            m_pCurrentTask = pCard.Controller.CardController.DoActivateCardAbility(pCard, nIndex);
                        }
                        break;
                    }

                    

                    case InputType.SelectTarget:
                    {
                        m_pSelectionTask = CoreTask.Wrap(WaitSelectTarget(pInputData));
                        if(m_pSelectionTask.Prime())
                        {
                            StartCoroutine(m_pSelectionTask);
                        }
                        break;
                    }

                    case InputType.DrawCard:
                    {
                        string pPlayerId = pInputData.GetParamString(0);
                        string sCardName = pInputData.GetParamString(1);
                        // A third parameter of 1 means the named card is taken from the player's
                        // library instead of being created from file and appended last.
                        bool bSkipEffect = pInputData.GetParamInt(2) == 1;
                        PlayerController pPlayerController = GameController.Instance.GetPlayerController(pPlayerId);
                        Card pCard;
                        if (bSkipEffect)
                        {
                            pCard = pPlayerController.Player.Library.GetCards().Find(obj => obj.name == sCardName);
                        }
                        else
                        {
                            pCard = GameUtility.CreateCardFromFile(sCardName, pPlayerController);
                            pCard.Location = LocationType.Library;
                            pPlayerController.Player.Library.AddCard(pCard, StackPosition.Last);
                        }
                        // In both branches the card gets SetCardFirst before DoDrawCard runs as
                        // m_pCurrentTask.
                        pPlayerController.Player.Library.SetCardFirst(pCard);
                        m_pCurrentTask = CoreTask.Wrap(pPlayerController.CardController.DoDrawCard());
                        StartCoroutine(m_pCurrentTask);
                        break;
                    }

                    case InputType.CastCard:
                    {
                        string pPlayerId = pInputData.GetParamString(0);
                        string sCardName = pInputData.GetParamString(1);
                        bool bSkipEffect = pInputData.GetParamInt(2) == 1;
                        PlayerController pPlayerController = GameController.Instance.GetPlayerController(pPlayerId);
                        Card pCard;
                        // A new card is always created from file here; the third parameter is
                        // passed to the debug panel's CastCard as bSkipEffect instead of choosing
                        // a lookup.
                        pCard = GameUtility.CreateCardFromFile(sCardName, pPlayerController);
                        // Without a DebugPanelController in the scene the cast is skipped and no
                        // task is set, so the next input is not held back.
                        if (GetDebugPanelController() != null)
                        {
                            m_pCurrentTask = GetDebugPanelController().CastCard(pCard, bSkipEffect);
                        }
                        break;
                    }

                    case InputType.GainLoyalty:
                    {
                        // Parameter 1 is the amount added to the planeswalker ability pool. Only
                        // values above zero apply, so 0 and the -1 default both leave the pool
                        // unchanged.
                        int nIndex = pInputData.GetParamInt(1, -1);
                        if(nIndex > 0)
                        {
                            string pPlayerId = pInputData.GetParamString(0);
                            PlayerController pPlayerController = GameController.Instance.GetPlayerController(pPlayerId);
                            pPlayerController.PlaneswalkerAbilityController.PlaneswalkerAbilityPool.AddMana(nIndex);
                            pPlayerController.PlaneswalkerAbilityController.UpdateView(true);
                        }
                        break;
                    }
                    case InputType.GainMana:
                    {
                        // Parameter 1 is a hand index and parameter 2 a mana amount; both default
                        // to -1, and the mana is added only for a positive amount and an index
                        // other than -1.
                        int nCardIndex = pInputData.GetParamInt(1, -1);
                        int nManaAmount = pInputData.GetParamInt(2, -1);

                        if(nManaAmount > 0 && nCardIndex != -1)
                        {
                            string pPlayerId = pInputData.GetParamString(0);
                            PlayerController pPlayerController = GameController.Instance.GetPlayerController(pPlayerId);
                            Card pCard = pPlayerController.Player.Hand.GetIndex(nCardIndex);
                            // The mana added is always colorless, whatever the recording's source.
                            GameUtility.AddManaToCard(pCard, ManaColor.Colorless, nManaAmount);
                            pPlayerController.CardController.UpdateView(true);
                        }
                        break;
                    }
                    case InputType.MoveCard:
                    {
                        string pCardId = pInputData.GetParamString(0);
                        Card pCard = Card.GetCardById(pCardId);
                        if (pCard != null)
                        {
                            // Parameter 1 holds the integer value of a LocationType. An id that
                            // finds no card skips the move without logging.
                            LocationType eLocation = (LocationType)pInputData.GetParamInt(1);
                            switch (eLocation)
                            {
                                case LocationType.Graveyard:
                                    m_pCurrentTask = PlayerDebugCard.DoMoveCardToGraveyard(pCard);
                                    break;
                                case LocationType.Exile:
                                    m_pCurrentTask = PlayerDebugCard.DoMoveCardToExile(pCard);
                                    break;
                                case LocationType.OutOfGame:
                                    m_pCurrentTask = PlayerDebugCard.DoMoveCardToOutOfGame(pCard);
                                    break;
                                default:
                                    Debug.LogError("Unsupported location: " + eLocation);
                                    break;
                            }
                        }
                        break;
                    }

                    case InputType.ReplenishLibrary:
                    {
                        string pPlayerId = pInputData.GetParamString(0);
                        PlayerController pPlayerController = GameController.Instance.GetPlayerController(pPlayerId);
                        if (pPlayerController != null)
                        {
                            // Rebuilds the player's library through GenerateLibraryCards with
                            // false. An unknown player id is logged and the input is still treated
                            // as executed.
                            pPlayerController.Player.GenerateLibraryCards(false);
                        }
                        else
                        {
                            Debug.LogError(string.Format("Could not find Player with id: \"{0}\"", pPlayerId));
                        }
                        break;
                    }
                }
            }
            
        }

        /// <summary>
        /// Captures the local PlayerController, runs its move-to-exile coroutine when Prime
        /// succeeds, and refreshes the card view afterwards whether or not the move ran.
        /// </summary>
        IEnumerator DoExileCard(Card card)
        {
            PlayerController player = PlayerController;
            CoreTask task = CoreTask.Wrap(player.CardController.DoMoveCardToExile(card, player));
            if(task.Prime())
            {
                yield return StartCoroutine(task);
            }
            player.CardController.UpdateView(true);
        }

        /// <summary>
        /// Polls once per frame until the game hands over a request through SetSelectionRequest,
        /// then fills it from parameter 0. It clears both fields after use so the next SelectTarget
        /// waits for a new request.
        /// </summary>
        IEnumerator WaitSelectTarget(BattleInputData pInputData)
        {
            while (m_pSelectionRequest == null)
            {
                yield return null;
            }

            string sValue = pInputData.GetParamString(0);
            PlayTestUtils.SelectionRequestFromString(m_pSelectionRequest, sValue);

            if (m_pRequestRest != null)
            {
                sValue = pInputData.GetParamString(1);
                PlayTestUtils.SelectionRequestFromString(m_pRequestRest, sValue);
                m_pRequestRest = null;
            }
            m_pSelectionRequest = null;
        }

        /// <summary>
        /// Calls UpdateInput straight away so a waiting SelectTarget input can be taken in the same
        /// frame as the request instead of on the next Update.
        /// </summary>
        public void SetSelectionRequest(SelectionRequest pSelectionRequest, SelectionRequest pRequestRest)
        {
            m_pSelectionRequest = pSelectionRequest;
            m_pRequestRest = pRequestRest;
            UpdateInput();
        }

        /// <summary>
        /// The scene search runs only until a panel is found; after that the cached reference is
        /// returned.
        /// </summary>
        protected DebugPanelController GetDebugPanelController()
        {
            if (m_pDebugPanelController == null)
            {
                m_pDebugPanelController = GameObject.FindObjectOfType<DebugPanelController>();
            }
            return m_pDebugPanelController;
        }
    }
}
