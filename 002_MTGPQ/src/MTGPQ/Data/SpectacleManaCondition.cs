/*
 * Reuses the stored-mana check, but reads each card's stored spectacle mana instead of its stored
 * mana when totaling against the filter's count.
 */
using MTGPQ.Conditions;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Abilities;
using MTGPQ.Model;

namespace MTGPQ.Data
{
    [ConditionResolver(ConditionType.SpectacleMana)]
    public class SpectacleManaCondition : StoredManaCondition
    {
        public SpectacleManaCondition() { }

        protected override int GetTargetMana(ManaData pManaData)
        {
            return pManaData.StoredSpectacle;
        }
    }
}
