/*
 * Stores a chat notification toggle in PlayerPrefs under "ChatNotifSetting" as 1 or 0. A missing
 * key reads as 1, so the toggle starts on.
 */
using MTGPQ.Data;
using MTGPQ.Model;
using UnityEngine;
using UnityEngine.UI;

public class UGUISettingsChatNotification : MonoBehaviour
{
    [SerializeField]
    private Toggle _toggle;

    void Start()
    {
        bool state = (PlayerPrefs.GetInt("ChatNotifSetting", 1) == 1);
        _toggle.isOn = state;
    }

    public void ToggleNotification(bool value)
    {
        PlayerPrefs.SetInt("ChatNotifSetting", value ? 1 : 0);
    }
}
