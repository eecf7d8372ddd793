/*
 * For m_fTime seconds after each enable, pushes the local z forward by 0.1 in both Update and
 * LateUpdate, so 0.2 per frame. Once the time is spent, each Update resets the whole local
 * position to zero, x and y included.
 */
using UnityEngine;

public class UIFixRawImageClip : MonoBehaviour
{
    [SerializeField] protected float m_fTime;
    protected float m_fTimeElapsed;
    protected Transform m_tTransform;
    
    protected void OnEnable()
    {
        m_fTimeElapsed = 0f;
        ForceUpdateClip();
    }
    
    protected void Update()
    {
        if(m_fTimeElapsed < m_fTime)
        {
            m_fTimeElapsed += Time.deltaTime;
            ForceUpdateClip();
        }
        else if(m_tTransform != null)
        {
            m_tTransform.localPosition = Vector3.zero;
        }
    }
    
    protected void LateUpdate()
    {
        if(m_fTimeElapsed < m_fTime)
        {
            ForceUpdateClip();
        }
    }
    
    protected void ForceUpdateClip()
    {
        if(m_tTransform == null)
        {
            m_tTransform = transform;
        }
        
        Vector3 v = m_tTransform.localPosition;
        v.z += 0.1f;
        m_tTransform.localPosition = v;
    }
}
