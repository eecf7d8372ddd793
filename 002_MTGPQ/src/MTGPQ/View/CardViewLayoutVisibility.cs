/*
 * Sets whether a card-layout GameObject is active from serialized integer tables, where 1 forces
 * it on, -1 forces it off and any other value leaves it unchanged. SetLayout applies the
 * texture-size table, then the vanguard rule, then the size-type table to the same object, so a
 * later rule that yields a value overrides an earlier one.
 */
using UnityEngine;
using System.Collections.Generic;
using MTGPQ.Data;

namespace MTGPQ.View
{
    public class CardViewLayoutVisibility : MonoBehaviour
    {
        #region Variables
        [SerializeField][HideInInspector] protected List<bool>  m_lStatesVisibility;

        [SerializeField][HideInInspector] protected List<int>    m_lStatesVisibilityNew;
        [SerializeField][HideInInspector] protected int          m_iVanguard;
        [SerializeField][HideInInspector] protected List<int>    m_lSizesVisibility;
        #endregion

        #region Methods
        /// <summary>
        /// Example: 1 gives true, -1 gives false, and 0 or 5 give null, which the callers treat as
        /// leaving the active state unchanged.
        /// </summary>
        protected bool? GetBoolFromInt(int iValue)
        {
            bool? result = null;

            if (iValue == 1)
            {
                result = true;
            }
            else if (iValue == -1)
            {
                result = false;
            }

            return result;
        }

        protected void UpdateObjectVisibility (GameObject pGameObjectTarget, List<int> lVisibility, int iIndex)
        {
            if (lVisibility.Count > 0)
            {
                // An enum value outside the table falls back to the first entry instead of
                // throwing.
                if (iIndex < 0 || iIndex >= lVisibility.Count)
                {
                    iIndex = 0;
                }

                bool? bValueVisibility = GetBoolFromInt(lVisibility[iIndex]);
                if (bValueVisibility != null)
                {
                    pGameObjectTarget.SetActive((bool)bValueVisibility);
                }
            }
        }

        public void SetLayout(TextureSizeType eType, bool bVanguard, BaseCardView.SizeType eSizeType)
        {
            UpdateObjectVisibility(gameObject, m_lStatesVisibilityNew, (int)eType);

            bool? bValueVisibility = GetBoolFromInt(m_iVanguard);
            if (bValueVisibility != null)
            {
                // With m_iVanguard 1 the object is active only for vanguard cards; with -1 it is
                // active only for non-vanguard cards.
                gameObject.SetActive(bVanguard == (bool)bValueVisibility);
            }
                
            UpdateObjectVisibility(gameObject, m_lSizesVisibility, (int)eSizeType);
        }
        #endregion
    }
}
