/*
 * Defines the recording hooks that battle code calls for each player or game action: gem swaps,
 * card swaps, casts, abilities, target selections, draws, heals, board shuffles, turn boundaries
 * and more. Every hook here is an empty virtual method, so callers can report actions without
 * first checking whether anything is listening. A subclass that overrides the hooks can keep the
 * actions it receives and expose them as EncounterInputData through HasRecordingData and
 * GetRecordedData. The only state is an enabled flag, which SetEnabled writes and IsEnabled reads.
 */
using System;

using UnityEngine;

using MTGPQ.Data;
using MTGPQ.Selectors;

namespace MTGPQ.BattleTest
{
    /// <summary>
    /// The base type works as a do-nothing recorder: every action hook returns at once and no data
    /// is kept, so an instance of it can be used wherever recording is not wanted.
    /// </summary>
    public class BaseGameInputRecorder
    {
        /// <summary>
        /// Starts as true, so a new recorder reports itself as enabled until SetEnabled(false) is
        /// called; in this class no hook reads the flag, so it changes only what IsEnabled returns.
        /// </summary>
        protected bool m_bEnabled = true;

		///--------------------------------------------------------------------------
		public BaseGameInputRecorder( )
		{
		}

		///--------------------------------------------------------------------------
		public virtual void SetEnabled( bool bEnabled )
		{
			// Stores the value only; nothing is cleared or flushed when the recorder is turned
			// off.
			m_bEnabled = bEnabled;
		}

		///--------------------------------------------------------------------------
		public virtual bool HasRecordingData( )
		{
			// The base never keeps data, so it always answers false here, matching the null from
			// GetRecordedData.
			return false;
		}

		///--------------------------------------------------------------------------
		public virtual bool IsEnabled( )
		{
			// Returns the flag exactly as last set, or true if SetEnabled was never called.
			return m_bEnabled;
		}

		///--------------------------------------------------------------------------
		public virtual EncounterInputData GetRecordedData( )
		{
			// Callers get null from the base type, so they should check HasRecordingData or test
			// for null before using the result.
			return null;
		}

		///--------------------------------------------------------------------------
		public virtual void BeginTurn( )
		{
		}

		///--------------------------------------------------------------------------
		public virtual void EndTurn( )
		{
		}

        ///--------------------------------------------------------------------------
        public virtual void SwapGem( Vector2 a, Vector2 b )
        {
        }

        ///--------------------------------------------------------------------------
        public virtual void SwapCard( string sCardId, int iIndex )
        {
        }

		///--------------------------------------------------------------------------
		public virtual void ToggleDisableCard( string sCardId )
		{
		}

        ///--------------------------------------------------------------------------
        public virtual void ExileCard( string sCardId )
        {
        }

        ///--------------------------------------------------------------------------
        public virtual void TransformCard( string sCardId )
        {
        }

        ///--------------------------------------------------------------------------
        public virtual void PlaneswalkerAbility( int iIndex )
        {
        }

        ///--------------------------------------------------------------------------
        public virtual void CardAbility( string sCardId, int iIndex )
        {
        }

		///--------------------------------------------------------------------------
		public virtual void SelectTarget( String sSelectionRequest, String sRequestRest )
		{
		}

		///--------------------------------------------------------------------------
		public virtual void SelectTarget( SelectionRequest pSelectionRequest, SelectionRequest pRequestRest )
		{
		}

        ///--------------------------------------------------------------------------
        public virtual void DrawCard( string sPlayerId, string sCardName, bool bFromLibrary )
        {
        }

        ///--------------------------------------------------------------------------
        public virtual void CastCard( string sPlayerId, string sCardId, bool bGiveHaste )
        {
        }

        ///--------------------------------------------------------------------------
        public virtual void ShuffleBoard( int iPattern )
        {
        }

        ///--------------------------------------------------------------------------
        public virtual void GainLoyalty( string sPlayerId, int iQnt )
        {
        }

        ///--------------------------------------------------------------------------
        public virtual void GainMana( string sPlayerId, int iCardIndex, int iMana )
        {
        }

        ///--------------------------------------------------------------------------
        public virtual void DestroyCard( string sCardId )
        {
        }

        ///--------------------------------------------------------------------------
        public virtual void HealCard( string sCardId )
        {
        }

        ///--------------------------------------------------------------------------
        public virtual void HealPlayer( string sPlayerId )
        {
        }

        ///--------------------------------------------------------------------------
        public virtual void ForcedPlaneswalkerAbility( string sPlayerId, int iIndex )
        {
        }

        ///--------------------------------------------------------------------------
        public virtual void MoveCard( string sCardId, LocationType eLocationType )
        {
        }

        ///--------------------------------------------------------------------------
        public virtual void SkipTurn()
        {
        }

        ///--------------------------------------------------------------------------
        public virtual void ReplenishLibrary( string sPlayerId )
        {
        }
    }
}
