/*
 * Keeps a target RectTransform pinned to an anchor's world position while this object is shown,
 * and parks it at a second anchor when hidden. Each enable starts a per-frame copy loop on an
 * external coroutine host. The loop stops itself once this object leaves the active hierarchy.
 * OnDisable then moves the target to the disabled anchor, if one is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Solmevio.Utils;
using Lorrorio.Core;

namespace MTGPQ.View
{
    public class UIPositionCopy : AutoReferenceMonoBehaviour
    {
        [IgnoreAutoReference]
        [SerializeField]
        protected RectTransform m_tTarget;

        [SerializeField]
        protected RectTransform m_tEnabledPosition;
        [SerializeField]
        protected RectTransform m_tDisabledPosition;

        protected void OnEnable()
        {
            if (m_tTarget != null)
            {
                // The coroutine runs on the helper instance rather than this component, so
                // UpdatePosition's own loop condition is what ends it.
                CoroutineHelper.Instance.StartCoroutine(UpdatePosition());
            }
        }

        protected void OnDisable()
        {
            if(m_tTarget != null && m_tDisabledPosition != null)
            {
                m_tTarget.position = m_tDisabledPosition.position;
            }
        }

        protected IEnumerator UpdatePosition()
        {
            if (m_tTarget != null)
            {
                GameObject pGameObject = gameObject;
                // Unity's null check also catches a destroyed object, so the loop exits on
                // destruction as well as on deactivation.
                while (pGameObject != null && pGameObject.activeInHierarchy)
                {
                    if (m_tEnabledPosition)
                    {
                        m_tTarget.position = m_tEnabledPosition.position;
                    }

                    yield return null;
                }
            }
        }
    }
}
