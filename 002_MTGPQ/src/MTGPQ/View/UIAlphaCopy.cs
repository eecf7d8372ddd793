/*
 * Every frame, copies one assigned CanvasGroup's alpha onto another, doing nothing while either
 * reference is unassigned.
 */
using UnityEngine;

namespace MTGPQ.View
{
	[RequireComponent(typeof(CanvasGroup))]
	public class UIAlphaCopy : MonoBehaviour
	{
	    [SerializeField] protected CanvasGroup m_pSource;
	    [SerializeField] protected CanvasGroup m_pTarget;

	    protected void Update()
	    {
	        if (m_pSource != null && m_pTarget != null) 
	            m_pTarget.alpha = m_pSource.alpha;
	    }
	}
}
