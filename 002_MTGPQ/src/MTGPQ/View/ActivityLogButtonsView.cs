/*
 * Gathers the activity log's inbox toggle and vault button, each paired with a notification object
 * and its text label, so other code can attach handlers and update the notifications.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

namespace MTGPQ.View
{
    public class ActivityLogButtonsView : MonoBehaviour
    {
        /// <summary>
        /// The inbox is a Toggle, which keeps an on or off state, whereas the vault is a plain
        /// Button that only reports clicks.
        /// </summary>
        [SerializeField]
        private Toggle _inboxToggle;
        /// <summary>
        /// Each notification GameObject is separate from its text, so the object and its label can
        /// be reached independently.
        /// </summary>
        [SerializeField]
        private GameObject _inboxNotification;
        [SerializeField]
        private TextMeshProUGUI _inboxNotificationText;
        [SerializeField]
        private Button _vaultButton;
        [SerializeField]
        private GameObject _vaultNotification;
        [SerializeField]
        private TextMeshProUGUI _vaultNotificationText;

        public Toggle InboxToggle
        {
            get { return _inboxToggle; }
        }

        public GameObject InboxNotification
        {
            get { return _inboxNotification; }
        }

        public TextMeshProUGUI InboxNotificationText
        {
            get { return _inboxNotificationText; }
        }

        public Button VaultButton
        {
            get { return _vaultButton; }
        }

        public GameObject VaultNotification
        {
            get { return _vaultNotification; }
        }

        public TextMeshProUGUI VaultNotificationText
        {
            get { return _vaultNotificationText; }
        }
    }
}
