/*
 * Passes only when the shared AudioController exists and reports its music as on; the condition
 * data is not read and the description is empty.
 */
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.Abilities;

namespace MTGPQ.Conditions
{
    [ConditionResolver(ConditionType.Music)]
    public class MusicCondition : ConditionBase
    {
        public MusicCondition() { }

        public override bool Check(AbilityEventData pAbilityEventData, ConditionData pConditionData)
        {
            // Without an audio controller instance the music state can't be read, so the condition
            // fails.
            if (AudioController.Instance == null)
            {
                return false;
            }
            bool isMusicOn = AudioController.Instance.IsMXOn();
            return isMusicOn;
        }
        public override string GetDescription(CardData pCard, ConditionData pConditionData)
        {
            return string.Empty;
        }
    }
}
