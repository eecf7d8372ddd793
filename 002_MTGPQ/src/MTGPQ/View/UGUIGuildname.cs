/*
 * Rewrites the assigned Text every frame, so joining or leaving a guild shows without further
 * calls. It shows the guild name while the profile has a guild and the localized guilds menu label
 * otherwise.
 */
using Lorrorio.Localization;
using UnityEngine;
using UnityEngine.UI;

namespace MTGPQ.View
{
    public class UGUIGuildname : MonoBehaviour
    {
        [SerializeField]
        private Text _textUGUI;

        void Update()
        {
            if (ApplicationContextProxy.UserProfile.PlayerGuild != null)
            {
                _textUGUI.text = string.Format("{0}", ApplicationContextProxy.UserProfile.PlayerGuild.Name);
            }
            else
            {
                _textUGUI.text = Localization.GetString("General_MainMenu_Guilds");
            }
        }
    }
}
