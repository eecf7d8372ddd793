/*
 * Records player and game inputs during a battle so they can be replayed later. Each override
 * first forwards the call to BaseGameInputRecorder, then passes an InputType and its arguments as
 * strings to AddInputData. AddInputData does nothing unless recording is enabled; otherwise it
 * creates the input list on first use, appends the entry, logs it and fires OnRecordedInput.
 * GetRecordedData returns the list built so far, which is null if nothing was ever recorded.
 */
using MTGPQ.Data;
using MTGPQ.Selectors;
using Solmevio.Trigger;
using System.Collections.Generic;
using UnityEngine;

namespace MTGPQ.BattleTest
{
    public class GameInputRecorder : BaseGameInputRecorder
    {
        /// <summary>
        /// Stays null until the first recorded input while enabled.
        /// </summary>
        protected EncounterInputData m_pEncounterInputData;

        /// <summary>
        /// Arguments are stored in the order given, so replay code must read them in the same
        /// positions.
        /// </summary>
        protected void AddInputData(InputType eInputType, params string[] vParams)
        {
            if (IsEnabled())
            {
                InitInputData();
                if (m_pEncounterInputData.m_lAllTurnInputs != null)
                {
                    Debug.Log($"Record: {eInputType}; params: {string.Join(", ", vParams)}");
                    m_pEncounterInputData.m_lAllTurnInputs.Add(new BattleInputData(eInputType, vParams));
                    RenrenorTriggerManager.TriggerEvent(BattlePlayTestEvents.OnRecordedInput, this, eInputType);
                }
            }
        }

        protected void InitInputData()
        {
            if (m_pEncounterInputData == null)
            {
                m_pEncounterInputData = new EncounterInputData();
                m_pEncounterInputData.m_lAllTurnInputs = new List<BattleInputData>();
            }
        }

        #region BaseGameInputRecorder
        public override bool HasRecordingData()
        {
            bool bHasRecordingData = base.HasRecordingData();

            // Counts its own inputs only while m_bEnabled is set, even if data was recorded
            // earlier.
            if (!bHasRecordingData && m_bEnabled && m_pEncounterInputData != null && m_pEncounterInputData.m_lAllTurnInputs.Count > 0)
            {
                bHasRecordingData = true;
            }

            return bHasRecordingData;
        }

        public override EncounterInputData GetRecordedData()
        {
            return m_pEncounterInputData;
        }
        #endregion

        #region InputManager
        /// <summary>
        /// Starting a turn records nothing; only EndTurn adds a Finish entry.
        /// </summary>
        public override void BeginTurn()
        {
            base.BeginTurn();
        }

        public override void EndTurn()
        {
            base.EndTurn();
            AddInputData(InputType.Finish);
        }

        public override void SwapGem(Vector2 a, Vector2 b)
        {
            base.SwapGem(a, b);
            // Each coordinate is rounded to a whole number with no separator: a=(3,5), b=(4,5)
            // gives "3545".
            string sAB = string.Format("{0:0}{1:0}{2:0}{3:0}", a.x, a.y, b.x, b.y);
            AddInputData(InputType.SwapGem, sAB);
        }

        public override void SwapCard(string sCardId, int iIndex)
        {
            base.SwapCard(sCardId, iIndex);
            AddInputData(InputType.SwapCard, sCardId, iIndex.ToString());
        }

        public override void ToggleDisableCard(string sCardId)
        {
            base.ToggleDisableCard(sCardId);
            AddInputData(InputType.ToggleDisableCard, sCardId);
        }

        public override void ExileCard(string sCardId)
        {
            base.ExileCard(sCardId);
            AddInputData(InputType.ExileCard, sCardId);
        }

        public override void TransformCard(string sCardId)
        {
            base.TransformCard(sCardId);
            AddInputData(InputType.TransformCard, sCardId);
        }

        public override void PlaneswalkerAbility(int iIndex)
        {
            base.PlaneswalkerAbility(iIndex);
            AddInputData(InputType.PlaneswalkerAbility, iIndex.ToString());
        }

        public override void CardAbility(string sCardId, int iIndex)
        {
            base.CardAbility(sCardId, iIndex);
            AddInputData(InputType.CardAbility, sCardId, iIndex.ToString());
        }

        public override void SelectTarget(string sSelectionRequest, string sRequestRest)
        {
            base.SelectTarget(sSelectionRequest, sRequestRest);
            AddInputData(InputType.SelectTarget, sSelectionRequest, sRequestRest);
        }

        /// <summary>
        /// Runs base.SelectTarget twice, once with objects here and once with strings through the
        /// string overload, which then records the entry.
        /// </summary>
        public override void SelectTarget(SelectionRequest pSelectionRequest, SelectionRequest pRequestRest)
        {
            base.SelectTarget(pSelectionRequest, pRequestRest);
            SelectTarget(PlayTestUtils.SelectionRequestToString(pSelectionRequest), PlayTestUtils.SelectionRequestToString(pRequestRest));
        }

        public override void DrawCard(string sPlayerId, string sCardName, bool bFromLibrary)
        {
            base.DrawCard(sPlayerId, sCardName, bFromLibrary);
            // Booleans are stored as "1" or "0"; CastCard uses the same encoding.
            AddInputData(InputType.DrawCard, sPlayerId, sCardName, bFromLibrary ? "1" : "0");
        }

        public override void CastCard(string sPlayerId, string sCardId, bool bGiveHaste)
        {
            base.CastCard(sPlayerId, sCardId, bGiveHaste);
            AddInputData(InputType.CastCard, sPlayerId, sCardId, bGiveHaste ? "1" : "0");
        }

        public override void ShuffleBoard(int iPattern)
        {
            base.ShuffleBoard(iPattern);
            AddInputData(InputType.ShuffleBoard, iPattern.ToString());
        }

        public override void GainLoyalty(string sPlayerId, int iQnt)
        {
            base.GainLoyalty(sPlayerId, iQnt);
            AddInputData(InputType.GainLoyalty, sPlayerId, iQnt.ToString());
        }

        public override void GainMana(string sPlayerId, int iCardIndex, int iMana)
        {
            base.GainMana(sPlayerId, iCardIndex, iMana);
            AddInputData(InputType.GainMana, sPlayerId, iCardIndex.ToString(), iMana.ToString());
        }

        public override void DestroyCard(string sCardId)
        {
            base.DestroyCard(sCardId);
            AddInputData(InputType.DestroyCard, sCardId);
        }

        public override void HealCard(string sCardId)
        {
            base.HealCard(sCardId);
            AddInputData(InputType.HealCard, sCardId);
        }

        public override void HealPlayer(string sPlayerId)
        {
            base.HealPlayer(sPlayerId);
            AddInputData(InputType.HealPlayer, sPlayerId);
        }

        public override void ForcedPlaneswalkerAbility(string sPlayerId, int iIndex)
        {
            base.ForcedPlaneswalkerAbility(sPlayerId, iIndex);
            AddInputData(InputType.ForcedPlaneswalkerAbility, sPlayerId, iIndex.ToString());
        }

        public override void MoveCard(string sCardId, LocationType eLocationType)
        {
            base.MoveCard(sCardId, eLocationType);
            // The location is stored as its integer enum value.
            AddInputData(InputType.MoveCard, sCardId, ((int)eLocationType).ToString());
        }

        public override void SkipTurn()
        {
            base.SkipTurn();
            AddInputData(InputType.SkipTurn);
        }

        public override void ReplenishLibrary(string sPlayerId)
        {
            base.ReplenishLibrary(sPlayerId);
            AddInputData(InputType.ReplenishLibrary, sPlayerId);
        }
        #endregion
    }
}
