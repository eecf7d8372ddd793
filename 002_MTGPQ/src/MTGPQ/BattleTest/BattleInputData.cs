/*
 * Holds one battle input as an InputType plus a list of string parameters, in a form that can be
 * serialized. JSON output uses the short field names i and p, because the InputType and Params
 * properties are marked JsonIgnore. Parameters always pass through the virtual SetParams, so a
 * derived type can parse them at construction and on SetData. The getters return a default instead
 * of throwing for a bad index or a value that is not a number.
 */
using System;

using UnityEngine;
using Newtonsoft.Json;

namespace MTGPQ.BattleTest
{
    [System.Serializable]
    public class BattleInputData
    {
        // @note removing the enum would change the serialized version of this class. update version before removing.
        public InputType i;
        /// <summary>
        /// Can be null if null was passed in, but both getters read Params.Length, so they need an
        /// array.
        /// </summary>
        public string[] p;

        ///--------------------------------------------------------------------------
        public BattleInputData( InputType eInputType, params string[] vParams )
        {
            InputType = eInputType;
            // SetParams is virtual, so a derived override runs here, before the derived
            // constructor body.
            SetParams( vParams );
        }

        ///--------------------------------------------------------------------------
        [JsonIgnore]
        public InputType InputType
        {
            get { return i; }
            set { i = value; }
        }

        ///--------------------------------------------------------------------------
        [JsonIgnore]
        public string[] Params
        {
            get { return p; }
            set { p = value; }
        }

        ///--------------------------------------------------------------------------
        public void SetData( BattleInputData pData )
        {
            if ( pData == null )
            {
                return;
            }

            InputType = pData.InputType;
            // Goes through SetParams too, so a derived type parses the copied parameters again.
            SetParams( pData.Params );
        }
        
        ///--------------------------------------------------------------------------
        public virtual void SetParams( string[] vParams )
        {
            Params = vParams;
        }
        
        ///--------------------------------------------------------------------------
        public string GetParamString( int iIndex, string sDefault = null )
        {
            // With Params {"a","b"}, index 2 or -1 returns sDefault, which is null unless given.
            if ( iIndex >= 0 && iIndex < Params.Length )
            {
                return Params[ iIndex ];
            }
            
            return sDefault;
        }

        ///--------------------------------------------------------------------------
        public int GetParamInt( int iIndex, int iDefault = 0 )
        {
            // check if it's a valid index
            if ( iIndex >= 0 && iIndex < Params.Length )
            {
                int iValue;

                // it's a number?
                if ( int.TryParse( Params[ iIndex ], out iValue ) )
                {
                    // "12" gives 12; "x", an empty string or an index out of range gives iDefault.
                    return iValue;
                }
            }
            
            // fallback. so that the same default value is not requested everywhere this is used.
            return iDefault;
        }
    }
}
