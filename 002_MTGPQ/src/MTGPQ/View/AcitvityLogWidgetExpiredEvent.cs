/*
 * Exposes an expired event entry's background, rank and title elements for other code to fill, and
 * forwards a claim-reward click to the scene's ActivityLogController.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

namespace MTGPQ.View {
    public class AcitvityLogWidgetExpiredEvent : ActivityLogWidgetViewBase {
        [SerializeField]
        private RawImage _background;
        [SerializeField]
        private TextMeshProUGUI _rank;
        [SerializeField]
        private TextMeshProUGUI _title;

        public TextMeshProUGUI Title {
            get { return _title; }
        }

        public TextMeshProUGUI Rank {
            get { return _rank; }
        }

        public RawImage Background
        {
            get { return _background; }
        }

        /// <summary>
        /// Searches the scene for the controller on every click instead of caching it; if no active
        /// one exists, FindObjectOfType returns null and the next line throws
        /// NullReferenceException.
        /// </summary>
        public void OnClickClaimReward() {
            ActivityLogController controller = GameObject.FindObjectOfType<ActivityLogController>();
            controller.OnClaimEventReward(this);
        }
    }
}
