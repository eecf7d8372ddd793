/*
 * Copies the user profile's username into a Text label every frame, so changes show without any
 * event.
 */
using UnityEngine;

namespace MTGPQ.View
{
    public class UGUIUsername : MonoBehaviour
    {
        [SerializeField]
        private UnityEngine.UI.Text _textUGUI;

        private void Update()
        {
            _textUGUI.text = string.Format("{0}", ApplicationContextProxy.UserProfile.Username);
        }
    }
}
