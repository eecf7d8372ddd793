/*
 * Chooses a color by comparing current health with maximum health: zero gives the critical color,
 * below the maximum gives negative, above it gives positive, and equal gives neutral.
 */
using UnityEngine;

namespace MTGPQ.UI {
    [System.Serializable]
    public class HealthColor {

        [SerializeField]
        private Color _neutral;

        [SerializeField]
        private Color _positiveModifier;

        [SerializeField]
        private Color _negativeModifier;

        [SerializeField]
        private Color _criticalModifier;

        public Color CriticalModifier { get { return _criticalModifier; } }

        public Color GetHealthColor(int health, int maxHealth) {
            // This test runs first, so zero wins over the equality case: (0, 0) gives critical,
            // not neutral. Other examples: (3, 5) gives negative and (6, 5) gives positive.
            if (health == 0) {
                return _criticalModifier;
            }

            if (health < maxHealth) {
                return _negativeModifier;
            }
            else if (health > maxHealth) {
                return _positiveModifier;
            }
            else {
                return _neutral;
            }
        }
    }
}
