/*
 * Fills one combat row of the battle log from a BattleLogEntry, using a source card view, a target
 * card view and a target player view. SetEntryData writes names, power, toughness, damage and
 * health as text. It colors each stat by comparing the entry's value with the card's base Stats,
 * or with the planeswalker's MaxHp, through the application context's shared HealthColor settings.
 * The target and player views are shown only when the entry has that target.
 */
using UnityEngine;
using UnityEngine.UI;

namespace MTGPQ
{
    public class BattleLogCombatEntryView : MonoBehaviour
    {
        [SerializeField]
        private BattleLogCombatCreatureView _sourceView;
        [SerializeField]
        private BattleLogCombatCreatureView _targetView;
        [SerializeField]
        private BattleLogCombatPlaneswalkerView _planeswalkerView;
        
        public void SetEntryData(BattleLogEntry entry)
        {
            // When SourceCard is null, the source view is neither hidden nor rewritten, so it
            // keeps whatever it showed before.
            if (entry.SourceCard != null)
            {
                _sourceView.Name.text = Model.DescriptionGenerator.GetCardTitleHint(entry.SourceCard);
                _sourceView.Power.text = entry.AttackerPower.ToString();
                _sourceView.Toughness.text = entry.AttackerToughness.ToString();
                _sourceView.Damage.gameObject.SetActive(entry.AttackerDamage != 0);
                // Damage is shown negated, so an AttackerDamage of 3 prints "-3". At 0 the label
                // is hidden, although its text is still set to "0".
                _sourceView.Damage.text = (entry.AttackerDamage * -1).ToString();
                _sourceView.Damage.color = ApplicationContextProxy.ApplicationContext.HealthColor.CriticalModifier;

                var sourceStats =entry.SourceCard.GetComponent<Model.Stats>();
                // The color comes from comparing the current value with the card's base value from
                // its Stats component. GetComponent is used without a null check, so the card must
                // have that component.
                _sourceView.Toughness.color = ApplicationContextProxy.ApplicationContext.HealthColor.GetHealthColor(entry.AttackerToughness,sourceStats.BaseToughness);
                _sourceView.Power.color = ApplicationContextProxy.ApplicationContext.HealthColor.GetHealthColor(entry.AttackerPower,sourceStats.BasePower);
            }
            // Visibility follows TargetCard on every call, unlike the source view.
            _targetView.gameObject.SetActive(entry.TargetCard != null);
            if (entry.TargetCard != null)
            {
                _targetView.Name.text = Model.DescriptionGenerator.GetCardTitleHint(entry.TargetCard);
                _targetView.Power.text = entry.BlockerPower.ToString();
                _targetView.Toughness.text = entry.BlockerToughness.ToString();
                _targetView.Damage.gameObject.SetActive(entry.BlockerDamage != 0);
                _targetView.Damage.text = (entry.BlockerDamage * -1).ToString();
                _targetView.Damage.color = ApplicationContextProxy.ApplicationContext.HealthColor.CriticalModifier;
                
                var targetStats =entry.TargetCard.GetComponent<Model.Stats>();
                _targetView.Toughness.color = ApplicationContextProxy.ApplicationContext.HealthColor.GetHealthColor(entry.BlockerToughness,targetStats.BaseToughness);
                _targetView.Power.color = ApplicationContextProxy.ApplicationContext.HealthColor.GetHealthColor(entry.BlockerPower,targetStats.BasePower);
                
            }
            _planeswalkerView.gameObject.SetActive(entry.TargetPlayer != null);
            if (entry.TargetPlayer != null)
            {
                // A non-empty Username is used first; otherwise Name is treated as a localization
                // key.
                _planeswalkerView.Name.text = 
                    !string.IsNullOrEmpty(entry.TargetPlayer.Username) ? entry.TargetPlayer.Username : Lorrorio.Localization.Localization.GetString(entry.TargetPlayer.Name);
                _planeswalkerView.Damage.gameObject.SetActive(entry.TargetDamage != 0);
                _planeswalkerView.Damage.text = (entry.TargetDamage * -1).ToString();
                _planeswalkerView.Damage.color = ApplicationContextProxy.ApplicationContext.HealthColor.CriticalModifier;
                
                _planeswalkerView.Health.text = entry.AttackedPlaneswalkerHealth.ToString();
                _planeswalkerView.Health.color = ApplicationContextProxy.ApplicationContext.HealthColor.GetHealthColor(entry.AttackedPlaneswalkerHealth, entry.TargetPlayer.Planeswalker.MaxHp);
            }
        }
    }
}
