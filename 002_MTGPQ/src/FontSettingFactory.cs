/*
 * Maps each format type to a display setting and applies it to a label and an image.
 * GetSettingsForFormat returns the list entry for a format, or clones the default format's entry,
 * retypes the clone and appends it to the list. Apply shows the format's icon when the salvage
 * data gives a texture name for it. Otherwise it shows localized text with the setting's font and
 * four-corner gradient. The icon name is looked up once per setting and then cached.
 */
using UnityEngine;
using MTGPQ.Data;
using TMPro;
using UnityEngine.UI;
using System.Collections.Generic;
using Lorrorio.Localization;

public class FontSettingFactory : MonoBehaviour
{
    [System.Serializable]
    public class FontSetting
    {
        [HideInInspector]
        public string name;
        public FormatType m_eFormatType;
        public TMP_FontAsset Font;
        /// <summary>
        /// Cache for the icon lookup; null means not looked up yet, so an empty result is cached
        /// too and not fetched again. As a private field without SerializeField it is not
        /// serialized, so a JSON clone starts with it null.
        /// </summary>
        private string m_sIconName;
        public Color TopLeftColor;
        public Color TopRightColor;
        public Color BottomLeftColor;
        public Color BottomRightColor;

        string GetIconName ()
        {
            if (m_sIconName == null)
            {
                m_sIconName = GetIconNameFromDb ();
            }
            return m_sIconName;
        }

        /// <summary>
        /// Returns an empty string when the database is missing, the mapping is null, or the entry
        /// for the current schedule index has no view for this format.
        /// </summary>
        private string GetIconNameFromDb ()
        {
            string sIconName = string.Empty;
            MTGPQ.Data.ISalvageDatabase pDatabase = ApplicationContextProxy.StaticDatabaseLocator.Get<MTGPQ.Data.ISalvageDatabase> ();
            
            if (pDatabase != null &&
                pDatabase.GetFrontendSalvageData ().FormatViewMapping != null)
            {
                MTGPQ.Data.FormatTypeViewData pFormatView;
                int iIndex = MTGPQ.Utilities.GameUtility.GetSalvageScheduleIndex ();
                if (pDatabase.GetFrontendSalvageData ().FormatViewMapping[ iIndex ].TryGetValue (this.m_eFormatType, out pFormatView))
                {
                    sIconName = pFormatView.TextureName;
                }
            }
            return sIconName;
        }

        /// <summary>
        /// Either argument may be null. The text is set even when it is then hidden in favour of
        /// the icon.
        /// </summary>
        public void Apply(TextMeshProUGUI text, RawImage pImage)
        {
            if (text != null)
            {
                // The key is "Format_" followed by the enum member's name.
                text.text = Localization.GetString("Format_" + m_eFormatType);
            }
            if (!string.IsNullOrEmpty (GetIconName ()))
            {
                if (text != null)
                {
                    text.gameObject.SetActive (false);
                }
                if (pImage != null)
                {
                    pImage.gameObject.SetActive (true);
                    // The icon is requested by name, and its path is the booster-ingredients sub
                    // path followed by the same name.
                    MTGPQ.ArtManager.RequestRawImageSprite (GetIconName (), pImage, MTGPQ.Constants.kBoosterIngredientsSubPath + GetIconName ());
                }
            }
            else
            {
                if (text != null)
                {
                    text.gameObject.SetActive (true);
                }
                if (pImage != null)
                {
                    pImage.gameObject.SetActive (false);
                }
                if (text != null)
                {
                    text.font = Font;
                    // VertexGradient is a struct, so the copy is edited and assigned back;
                    // changing it without the assignment would leave the label unchanged.
                    VertexGradient vertexGradient = text.colorGradient;
                    vertexGradient.topLeft = TopLeftColor;
                    vertexGradient.topRight = TopRightColor;
                    vertexGradient.bottomRight = BottomRightColor;
                    vertexGradient.bottomLeft = BottomLeftColor;
                    text.colorGradient = vertexGradient;
                }
            }
        }
    }

    [SerializeField, HideInInspector]
    private FontSetting _standardFormatFont;
    [SerializeField, HideInInspector]
    private FontSetting _legacyFormatFont;
    [SerializeField]
    protected FormatType m_eDefaultFormat;

    [SerializeField]
    protected List<FontSetting> m_lFontSettings;
    
    /// <summary>
    /// Editor callback: an empty list is seeded with the two hidden settings, legacy first. Each
    /// entry's name is then set to its format so the inspector labels list elements by format.
    /// </summary>
    protected void OnValidate()
    {
        if (m_lFontSettings.Count == 0)
        {
            m_lFontSettings = new List<FontSetting>(2);
            m_lFontSettings.Add(_legacyFormatFont);
            m_lFontSettings.Add(_standardFormatFont);
        }
        
        foreach (FontSetting setting in m_lFontSettings)
        {
            setting.name = setting.m_eFormatType.ToString();
        }
    }

    /// <summary>
    /// The loop stops at the first exact match. If none exists but a default-format entry does, a
    /// JSON round-trip copy of it is retyped to the requested format and added, so a second call
    /// for that format finds it directly. Returns null when neither is present.
    /// </summary>
    public FontSetting GetSettingsForFormat(FormatType format)
    {
        FontSetting found = null;
        FontSetting foundDefault = null;

        foreach (FontSetting setting in m_lFontSettings)
        {
            if (setting.m_eFormatType == format)
            {
                found = setting;
                break;
            }
            if (setting.m_eFormatType == m_eDefaultFormat)
            {
                foundDefault = setting;
            }
        }

        // Create missing settings and generate from default
        if (found == null && foundDefault != null)
        {
            FontSetting deepCopy = JsonUtility.FromJson<FontSetting>(JsonUtility.ToJson(foundDefault));
            deepCopy.m_eFormatType = format;
            m_lFontSettings.Add(deepCopy);
            found = deepCopy;
        }

        return found;
    }
}
