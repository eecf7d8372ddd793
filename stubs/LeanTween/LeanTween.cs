// Working replacement of LeanTween (tweening library): the called members only. Tweens move a GameObject's
// local position over time; one hidden LeanTween behaviour advances them in its Update by Time.deltaTime.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType
{
    linear,
    easeOutQuad
}

public class LTDescr
{
    internal GameObject m_pTarget;
    internal Vector3 m_vFrom;
    internal Vector3 m_vTo;
    internal float m_fTime;
    internal float m_fPassed;
    internal LeanTweenType m_eEase = LeanTweenType.linear;
    internal Action<object> m_pOnComplete;
    internal bool m_bCancelled;

    public LTDescr setEase(LeanTweenType eEase)
    {
        m_eEase = eEase;
        return this;
    }

    public LTDescr setOnComplete(Action<object> pOnComplete)
    {
        m_pOnComplete = pOnComplete;
        return this;
    }

    // Stops the tween where it is; its completion is not called.
    public void cancel()
    {
        m_bCancelled = true;
    }

    // Moves the target by the time passed; true once the tween is over.
    internal bool Advance(float fDelta)
    {
        if (m_bCancelled || m_pTarget == null)
        {
            return true;
        }
        m_fPassed += fDelta;
        float fRatio = m_fTime > 0f ? Mathf.Clamp01(m_fPassed / m_fTime) : 1f;
        if (m_eEase == LeanTweenType.easeOutQuad)
        {
            fRatio = LeanTween.easeOutQuad(0f, 1f, fRatio);
        }
        m_pTarget.transform.localPosition = m_vFrom + (m_vTo - m_vFrom) * fRatio;
        if (m_fPassed < m_fTime)
        {
            return false;
        }
        if (m_pOnComplete != null)
        {
            m_pOnComplete(null);
        }
        return true;
    }
}

public class LeanTween : MonoBehaviour
{
    static LeanTween s_pInstance;
    readonly List<LTDescr> m_lTweens = new List<LTDescr>();

    public static LTDescr moveLocal(GameObject pTarget, Vector3 vTo, float fTime)
    {
        LTDescr pTween = new LTDescr { m_pTarget = pTarget, m_vFrom = pTarget.transform.localPosition, m_vTo = vTo, m_fTime = fTime };
        if (s_pInstance == null)
        {
            GameObject pHost = new GameObject("~LeanTween");
            DontDestroyOnLoad(pHost);
            s_pInstance = pHost.AddComponent<LeanTween>();
        }
        s_pInstance.m_lTweens.Add(pTween);
        return pTween;
    }

    public static LTDescr moveLocalX(GameObject pTarget, float fTo, float fTime)
    {
        Vector3 vTo = pTarget.transform.localPosition;
        vTo.x = fTo;
        return moveLocal(pTarget, vTo, fTime);
    }

    public static float easeOutQuad(float fStart, float fEnd, float fRatio)
    {
        return fStart - (fEnd - fStart) * fRatio * (fRatio - 2f);
    }

    void Update()
    {
        LTDescr[] aTweens = m_lTweens.ToArray();
        for (int i = 0; i < aTweens.Length; ++i)
        {
            if (aTweens[i].Advance(Time.deltaTime))
            {
                m_lTweens.Remove(aTweens[i]);
            }
        }
    }
}
