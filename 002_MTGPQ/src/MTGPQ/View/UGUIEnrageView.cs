/*
 * Holds inspector references to the enrage turn-counter text, the enrage-activated text and the
 * player and opponent indicator objects, and exposes each through a read-only property so other
 * code can set their text and visibility.
 */
using MTGPQ.Effects;
using TMPro;
using UnityEngine;

namespace MTGPQ.View {
    public class UGUIEnrageView : MonoBehaviour {
        [SerializeField]
        private TextMeshProUGUI _enrageTurnCounter;
        [SerializeField]
        private TextMeshProUGUI _enrageActivated;
        [SerializeField]
        private GameObject _playerIndicator;
        [SerializeField]
        private GameObject _opponentIndicator;
        
        /// <summary>
        /// These return the assigned references as they are, so each is null if left unassigned in
        /// the inspector.
        /// </summary>
        public TextMeshProUGUI EnrageTurnCounter {
            get { return _enrageTurnCounter; }
        }
        public TextMeshProUGUI EnrageActivated {
            get { return _enrageActivated; }
        }
        public GameObject PlayerIndicator {
            get { return _playerIndicator; }
        }
        public GameObject OpponentIndicator {
            get { return _opponentIndicator; }
        }
    }
}
