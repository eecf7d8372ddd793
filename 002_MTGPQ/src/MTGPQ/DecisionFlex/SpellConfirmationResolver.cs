/*
 * Decides whether to confirm a spell: SetSourceCard passes the card to a sibling
 * CastCardContextFactory, then Execute runs a decision and judges it by validity or by score.
 */
using System;
using TenPN.DecisionFlex;
using MTGPQ.AI;
using UnityEngine;

namespace MTGPQ.DecisionFlex
{
    public class SpellConfirmationResolver : DecisionTicker, IResolver
    {
        #region Editor fields

#pragma warning disable 649
        /// <summary>
        /// When true, Execute ignores IsValid and confirms only if the selection score is at least
        /// 1.0, so 0.99 gives false.
        /// </summary>
        [SerializeField]
        private bool m_bValidateWithScore;
#pragma warning restore 649

        #endregion // Editor fields

        private CastCardContextFactory _targetContextFactory;

        public SpellConfirmationResolver() : base()
        {
        }

        protected override void Awake()
        {
            base.Awake();

            _targetContextFactory = GetComponent<CastCardContextFactory>();
        }

        public System.String Name
        {
            get { return gameObject.name; }
        }

        public System.Boolean Execute()
        {
            MakeDecision();

            if (m_bValidateWithScore)
            {
                if (Selection.Score >= 1.0f)
                    return true;
                else
                    return false;
            }

            return Selection.IsValid;
        }

        public void SetSourceCard(Model.Card pCard)
        {
            // If Awake found no factory on this object, the card is dropped without error.
            if (_targetContextFactory != null)
                _targetContextFactory.SetSource(pCard);
        }
    }
}
