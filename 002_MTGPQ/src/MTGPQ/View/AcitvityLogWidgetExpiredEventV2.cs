/*
 * Second layout of an expired event entry, exposing separate player and coalition fields with
 * their titles, a player icon object, a background and a heading for other code to fill. A click
 * on its claim button is routed to the scene's ActivityLogController through the V2 claim handler,
 * passing this view along.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

namespace MTGPQ.View
{
    public class AcitvityLogWidgetExpiredEventV2 : ActivityLogWidgetViewBase
    {
        [SerializeField]
        private RawImage _background;
        [SerializeField]
        private TextMeshProUGUI _player;
        /// <summary>
        /// Exposed as a whole GameObject rather than a graphic component, unlike the other fields.
        /// </summary>
        [SerializeField]
        private GameObject _playerIcon;
        [SerializeField]
        private TextMeshProUGUI _playerTitle;
        [SerializeField]
        private TextMeshProUGUI _coalition;
        [SerializeField]
        private TextMeshProUGUI _coalitionTitle;
        [SerializeField]
        private TextMeshProUGUI _title;

        public TextMeshProUGUI Title
        {
            get { return _title; }
        }

        public TextMeshProUGUI Player
        {
            get { return _player; }
        }

        public GameObject PlayerIcon
        {
            get { return _playerIcon; }
        }

        public TextMeshProUGUI PlayerTitle
        {
            get { return _playerTitle; }
        }

        public TextMeshProUGUI Coalition
        {
            get { return _coalition; }
        }

        public TextMeshProUGUI CoalitionTitle
        {
            get { return _coalitionTitle; }
        }

        public RawImage Background
        {
            get { return _background; }
        }

        /// <summary>
        /// Calls OnClaimEventV2Reward, not OnClaimEventReward, and looks the controller up in the
        /// scene on every click.
        /// </summary>
        public void OnClickClaimReward()
        {
            ActivityLogController controller = GameObject.FindObjectOfType<ActivityLogController>();
            controller.OnClaimEventV2Reward(this);
        }
    }
}
