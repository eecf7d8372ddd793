/*
 * Copies the displayed string from a source GameObject onto a target GameObject once, at the end
 * of the frame after each enable. OnValidate looks up the legacy Text and TextMeshProUGUI
 * components on both objects and stores them in hidden serialized fields, so runtime copying only
 * sees what was found when the component was last validated. On each side, a legacy Text component
 * takes priority over TextMeshProUGUI. A missing source yields an empty string.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace MTGPQ.View
{
	public class UITextCopy : MonoBehaviour
	{
        [SerializeField]
        protected GameObject m_pSource = null;
        [SerializeField]
        protected GameObject m_pTarget = null;

        [SerializeField, HideInInspector]
        protected Text m_pTextSource = null;

        [SerializeField, HideInInspector]
        protected Text m_pTextTarget = null;

        [SerializeField, HideInInspector]
        protected TextMeshProUGUI m_pTextMeshProUGUISource = null;

        [SerializeField, HideInInspector]
        protected TextMeshProUGUI m_pTextMeshProUGUITarget = null;

        protected void OnValidate()
        {
            // All four caches are cleared first, so a removed or swapped source or target cannot
            // leave a stale component reference behind.
            m_pTextSource = null;
            m_pTextTarget = null;
            m_pTextMeshProUGUISource = null;
            m_pTextMeshProUGUITarget = null;

            if ( m_pSource != null )
            {
                m_pTextSource = m_pSource.GetComponent<Text>();
                m_pTextMeshProUGUISource = m_pSource.GetComponent<TextMeshProUGUI>();
            }

            if ( m_pTarget != null )
            {
                m_pTextTarget = m_pTarget.GetComponent<Text>();
                m_pTextMeshProUGUITarget = m_pTarget.GetComponent<TextMeshProUGUI>();
            }
        }

        protected void Reset()
        {
            // Defaults the target to this object, so a new instance only needs its source
            // assigned.
            m_pTarget = gameObject;
        }

        protected void OnEnable()
        {
            StartCoroutine( CoroutineUpdateCopy() );
        }

        protected IEnumerator CoroutineUpdateCopy()
        {
            // Waiting until the end of the frame lets text assigned earlier in the same frame
            // reach the source before it is read.
            yield return new WaitForEndOfFrame();

            UpdateCopy();
        }

        protected void UpdateCopy()
        {
            // If the target has both component types, only the legacy Text one is written.
            if ( m_pTextTarget != null )
            {
                m_pTextTarget.text = GetSourceValue();
            }
            else if ( m_pTextMeshProUGUITarget != null )
            {
                m_pTextMeshProUGUITarget.text = GetSourceValue();
            }
        }

        protected string GetSourceValue()
        {
            if ( m_pTextSource != null )
            {
                return m_pTextSource.text;
            }
            else if ( m_pTextMeshProUGUISource != null )
            {
                return m_pTextMeshProUGUISource.text;
            }

            // With no source component cached, the target is overwritten with an empty string
            // rather than left unchanged.
            return string.Empty;
        }
	}
}
