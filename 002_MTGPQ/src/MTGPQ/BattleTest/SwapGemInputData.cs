using UnityEngine;

namespace MTGPQ.BattleTest
{
    /// <summary>
    /// Parses a gem-swap parameter into the two board points being swapped.
    /// </summary>
    public class SwapGemInputData : BattleInputData
    {
        /// <summary>
        /// Set in SetParams, which the base constructor calls, so both points are ready once
        /// construction ends.
        /// </summary>
        Vector2 m_vPointA;
        Vector2 m_vPointB;

        ///--------------------------------------------------------------------------
        public SwapGemInputData( InputType	eInputType, string[] vParams ) :
            base( eInputType, vParams )
        {
        }

        ///--------------------------------------------------------------------------
        public SwapGemInputData( BattleInputData pInputData ) :
            base( pInputData.InputType, pInputData.Params )
        {
        }

        ///--------------------------------------------------------------------------
        public override void SetParams( string[] vParams )
        {
            base.SetParams( vParams );

            // vParams[0] must have at least four digit characters: "1234" gives A (1,2) from "12"
            // and B (3,4) from "34".
            m_vPointA = ConvertValue( vParams[ 0 ].Substring( 0, 2 ) );
            // Takes everything after the first two characters, but ConvertValue reads only the
            // first two of them.
            m_vPointB = ConvertValue( vParams[ 0 ].Substring( 2 ) );
        }

        ///--------------------------------------------------------------------------
        public Vector2 GetPointA()
        {
            return m_vPointA;
        }

        ///--------------------------------------------------------------------------
        public Vector2 GetPointB()
        {
            return m_vPointB;
        }

        ///--------------------------------------------------------------------------
        protected Vector2 ConvertValue( string sValues )
        {
            // Each character is parsed as a single number, so each coordinate is one digit; a
            // non-digit makes float.Parse throw.
            return new Vector2( Mathf.Round( float.Parse( sValues[ 0 ].ToString() ) ),
                                Mathf.Round( float.Parse( sValues[ 1 ].ToString() ) ) );
        }
    }

}
