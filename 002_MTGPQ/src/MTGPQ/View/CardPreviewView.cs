/*
 * Fills two text fields from localization once, in Awake. The description is a localized format
 * string whose placeholders take the localized description variables. The subtitle is the
 * localized subtitle keys joined with single spaces.
 */
using System.Text;
using Lorrorio.Localization;
using TMPro;
using UnityEngine;

namespace MTGPQ.View
{
    public class CardPreviewView : MonoBehaviour
    {
        [SerializeField]
        private string m_sCardDescKey;

        [SerializeField]
        private string[] m_sCardDescVar;

        [SerializeField]
        private TextMeshProUGUI m_tTextMesh;

        [Header("Subtitle")]

        [SerializeField]
        private TextMeshProUGUI m_tSubtitleMesh;

        [SerializeField]
        private string[] m_sSubtitleDescVar;

        private void Awake()
        {
            // Overwrites the serialized array in place, so each key is replaced by its localized
            // text before it is passed to string.Format as the {0}, {1}… arguments.
            for(int i = 0; i < m_sCardDescVar.Length; ++i)
            {
                m_sCardDescVar[i] = Localization.GetString(m_sCardDescVar[i]);
            }
            string text = Localization.GetString(m_sCardDescKey);
            text = string.Format(text, m_sCardDescVar);
            m_tTextMesh.text = text;
            StringBuilder sb = new StringBuilder();
            // Keys that localize to "A" and "B" give "A B", because a space is added only between
            // items; an empty array gives an empty subtitle.
            for(int i = 0; i < m_sSubtitleDescVar.Length; ++i)
            {
                sb.Append(Localization.GetString(m_sSubtitleDescVar[i]));
                if(i != m_sSubtitleDescVar.Length - 1)
                {
                    sb.Append(" ");
                }
            }
            m_tSubtitleMesh.text = sb.ToString();
        }
    }
}
