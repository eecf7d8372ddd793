/*
 * Mirrors the CombatLog singleton into a scrolling UI Text. It subscribes to LogCallback in Start,
 * unsubscribes in OnDestroy and appends each message as a new line.
 */
using UnityEngine;
using UnityEngine.UI;

namespace MTGPQ
{
    public class UGUICombatLog : MonoBehaviour
    {
        [SerializeField]
        private ScrollRect _scrollRect;
        [SerializeField]
        private Text _text;
        void Start()
        {
            CombatLog.Instance.LogCallback += HandleLogMessageReceived;

        }
        private void OnDestroy()
        {
            CombatLog.Instance.LogCallback -= HandleLogMessageReceived;
        }
        void AppendLine(string message)
        {
            _text.text += message+"\n";
            // Zero scrolls to the bottom so the newest line is visible.
            _scrollRect.verticalNormalizedPosition=0;
        }
        void HandleLogMessageReceived(string message)
        {
            AppendLine(message);
        }
    }
}
