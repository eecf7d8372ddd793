/*
 * Shows how much mana an entry granted, with one label per color plus one for the planeswalker.
 * Each label is formatted as a plus sign followed by at least two digits. A label's parent object
 * is shown only when its gain is above zero, so colors with no gain drop out of the row.
 */
using UnityEngine;
using UnityEngine.UI;

namespace MTGPQ
{
    public class BattleLogManaView : MonoBehaviour
    {
        [SerializeField]
        private Text _manaGainRed;
        [SerializeField]
        private Text _manaGainBlue;
        [SerializeField]
        private Text _manaGainGreen;
        [SerializeField]
        private Text _manaGainWhite;
        [SerializeField]
        private Text _manaGainBlack;
        [SerializeField]
        private Text _manaGainPlaneswalker;
        
        
        public void SetEntryData(BattleLogEntry entry)
        {
            int value;
            // TryGetValue resets value to 0 when the color is missing, so reusing one variable
            // carries no amount over from the previous color, and the missing color is hidden.
            entry.ManaGains.TryGetValue(Data.ManaColor.Red, out value);
            _manaGainRed.transform.parent.gameObject.SetActive(value > 0);
            // "+{0:00}" pads to two digits: 5 gives "+05" and 12 gives "+12".
            _manaGainRed.text = string.Format("+{0:00}", value);
            entry.ManaGains.TryGetValue(Data.ManaColor.Blue, out value);
            _manaGainBlue.transform.parent.gameObject.SetActive(value > 0);
            _manaGainBlue.text = string.Format("+{0:00}", value);
            entry.ManaGains.TryGetValue(Data.ManaColor.Green, out value);
            _manaGainGreen.transform.parent.gameObject.SetActive(value > 0);
            _manaGainGreen.text = string.Format("+{0:00}", value);
            entry.ManaGains.TryGetValue(Data.ManaColor.White, out value);
            _manaGainWhite.transform.parent.gameObject.SetActive(value > 0);
            _manaGainWhite.text = string.Format("+{0:00}", value);
            entry.ManaGains.TryGetValue(Data.ManaColor.Black, out value);
            _manaGainBlack.transform.parent.gameObject.SetActive(value > 0);
            _manaGainBlack.text = string.Format("+{0:00}", value);
            
            _manaGainPlaneswalker.transform.parent.gameObject.SetActive(entry.PlaneswalkerManaGain > 0);
            _manaGainPlaneswalker.text = string.Format("+{0:00}", entry.PlaneswalkerManaGain);
        }
    }
}
