/*
 * MatchBonus holds a bonus value, whether it overrides, how long it lasts and its source card.
 * Only NumberOfTurns, SourceCard and Maintain can change after construction.
 * MatchBonusDefaultComparer sorts overriding bonuses ahead of the others for resolution.
 */
using MTGPQ.Data;
using System.Collections.Generic;

namespace MTGPQ.Model
{
    public class MatchBonus
    {
        #region Methods
        /// <summary>
        /// This short form makes a permanent bonus with NumberOfTurns 1 and leaves Maintain false.
        /// </summary>
        public MatchBonus(int iMatchBonusValue, bool bIsOverride, Card pSourceCard = null)
        {
            Value               = iMatchBonusValue;
            Override            = bIsOverride;
            DurationType        = MatchBonusType.Permanent;
            NumberOfTurns       = 1;
            SourceCard          = pSourceCard;

        }

        /// <summary>
        /// All fields come from the caller, and NumberOfTurns is stored without checks.
        /// </summary>
        public MatchBonus(int iMatchBonusValue, bool bIsOverride, MatchBonusType eMatchBonusDurationType, int iNumberOfTurns, Card pSourceCard = null, bool bMaintain = false)
        {
            Value          = iMatchBonusValue;
            Override       = bIsOverride;
            DurationType   = eMatchBonusDurationType;
            NumberOfTurns  = iNumberOfTurns;
            SourceCard = pSourceCard;
            Maintain = bMaintain;
        }
        #endregion

        #region Properties
        public int      Value           { get; private set; }
        public bool     Override        { get; private set; }
        public MatchBonusType DurationType    { get; private set; }

        /// <summary>
        /// This has a public setter, unlike Value, Override and DurationType, so a bonus's
        /// remaining turns can be changed after creation.
        /// </summary>
        public int      NumberOfTurns   { get; set; }
        public Card     SourceCard      { get; set; }

        public bool     Maintain        { get; set; }
        #endregion
    }

    // This comparator sorts MatchBonus for resolution
    public class MatchBonusDefaultComparer : IComparer<MatchBonus>
    {
        #region IComparer<MatchBonus>
        public int Compare(MatchBonus p1, MatchBonus p2)
        {
            // Equal flags return 0, so the comparer gives no order among bonuses that both
            // override or both do not.
            if (p1.Override == p2.Override)
                return 0;

            // A result of -1 places an overriding p1 before a non-overriding p2.
            if (p1.Override)
                return -1;

            return 1;
        }
        #endregion
    }
}
