/*
 * Scores a vanguard ability by what it would do to the leader's support shield. The shield gain
 * from the context is added to the leader's current SupportShield, and the resulting value selects
 * one of four weights. Contexts without the vanguard entry score 0.
 */
namespace MTGPQ.DecisionFlex
{
    using UnityEngine;
    using TenPN.DecisionFlex;
    using MTGPQ.Model;

    public class VanguardAbilityConsideration : Consideration
    {
        [SerializeField]
        private float m_fSuicideWeight = 0.1f;

        [SerializeField]
        private float m_fRaiseShieldWeight = 0.1f;

        [SerializeField]
        private float m_fLowerShieldWeight = 0.1f;

        [SerializeField]
        private float m_fEqualShieldWeight = 0.1f;

        protected override float MakeConsideration(IContext context)
        {
            if (context.HasContext<VanguardAbilityContext>("VanguardAbilityContextKey"))
            {
                VanguardAbilityContext pContext = context.GetContext<VanguardAbilityContext>("VanguardAbilityContextKey");
                Card pLeader = pContext.Vanguard;
                Stats pLeaderStats = pLeader.GetComponent<Stats>();
                
                int iShieldForAbility = pContext.ShieldGain;
                int iJudgePreviousShield = pLeaderStats.SupportShield;
                // For example, shield 3 with gain -3 gives 0, gain 2 gives 5, gain 0 gives 3 and
                // gain -5 gives -2.
                int iJudgeCurrentShield = iJudgePreviousShield + iShieldForAbility;

                // A result of exactly 0 is checked before the raise, lower and equal cases, so a
                // shield of 0 with a gain of 0 scores as a suicide rather than as equal.
                if (iJudgeCurrentShield >= 0)
                {
                    // This leader will suicide if we look forward through the ability
                    if (iJudgeCurrentShield == 0)
                    {
                        return m_fSuicideWeight;
                    }

                    // Check if we're raising our leader's shield
                    if (iJudgeCurrentShield > iJudgePreviousShield)
                    {
                        return m_fRaiseShieldWeight;
                    }

                    // Check if we're getting weaker
                    if (iJudgeCurrentShield < iJudgePreviousShield)
                    {
                        return m_fLowerShieldWeight;
                    }

                    return m_fEqualShieldWeight;
                }

                // Ignore abilities that will lower the leader below 0 shield (overkill)
                string debuggerMessage = string.Format("[{0}] Ability to Cast: {1}%",
                   pLeader.name, 
                   pContext.AbilityNameKey);
                // A negative result is only logged with the leader and the ability key, then falls
                // through to score 0.
                Debug.Log(debuggerMessage);
            }
            return 0;
        }
    }
}
