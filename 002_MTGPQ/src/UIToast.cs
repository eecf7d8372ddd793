/*
 * Shows one text toast at a time. ShowToast stops any running toast and starts a coroutine that
 * plays a sound when SFX is on, moves the shared toast panel to one of five anchor transforms, and
 * fades it in. The coroutine then holds, optionally fades and slides the panel out, hides it and
 * runs the end callback. Fades run on unscaled time and the hold on scaled time. The position map
 * is filled in Awake, so a toast can be shown only after Awake has run.
 */
using System.Collections;
using System.Collections.Generic;
using Lorrorio.Core;
using TMPro;
using UnityEngine;

public class UIToast : MonoBehaviour
{
    [SerializeField] private RectTransform m_pTopToastTransform;
    [SerializeField] private RectTransform m_pMiddleTopToastTransform;
    [SerializeField] private RectTransform m_pMiddleToastTransform;
    [SerializeField] private RectTransform m_pMiddleBottomToastTransform;
    [SerializeField] private RectTransform m_pBottomToastTransform;
    [SerializeField] private RectTransform m_pDynamicToastTransform;

    [SerializeField] private CanvasGroup m_pCanvasGroup;
    [SerializeField] private TextMeshProUGUI m_pDynamicToastTextObject;
    [SerializeField] private float m_fAnimationDistance = 10f;
    [SerializeField] private AnimationCurve m_pAnimationCurve;

    [SerializeField] private AudioSource m_pToastSound;

    /// <summary>
    /// Keys are the ToastPosition numbers 1 to 5.
    /// </summary>
    private Dictionary<int, RectTransform> m_dToastDict = new Dictionary<int, RectTransform>();

    public enum ToastPosition
    {
        Top = 1,
        MiddleTop = 2,
        Middle = 3,
        MiddleBottom = 4,
        Bottom = 5
    }

    private void CreateDictionary()
    {
        m_dToastDict.Add((int)ToastPosition.Top, m_pTopToastTransform);
        m_dToastDict.Add((int)ToastPosition.MiddleTop, m_pMiddleTopToastTransform);
        m_dToastDict.Add((int)ToastPosition.Middle, m_pMiddleToastTransform);
        m_dToastDict.Add((int)ToastPosition.MiddleBottom, m_pMiddleBottomToastTransform);
        m_dToastDict.Add((int)ToastPosition.Bottom, m_pBottomToastTransform);
    }

    private void Awake()
    {
        CreateDictionary();
    }

    public void ShowToast(string sMessage, float fDuration, ToastPosition eToastPosition = ToastPosition.Top, bool bFaddingAnimation = true, System.Action pEndCallback = null)
    {
        // Stopping every coroutine on this component cuts off a toast in progress, and that
        // toast's end callback is never called.
        StopAllCoroutines();

        object[] lParams = new object[]{sMessage, fDuration, eToastPosition, bFaddingAnimation, pEndCallback};
        // The name-based overload takes one argument, so the five values are packed into an array
        // that the coroutine unpacks by index.
        StartCoroutine(nameof(ShowToastCoroutine), lParams);
    }

    private IEnumerator ShowToastCoroutine(object[] lParams)
    {
        // Indices and casts must match the packing order in ShowToast, or an InvalidCastException
        // is thrown.
        string sMessage = (string)lParams[0];
        float fDuration = (float)lParams[1];
        ToastPosition eToastPosition = (ToastPosition)lParams[2];
        bool bFaddingAnimation = (bool)lParams[3];
        System.Action pEndCallback = (System.Action)lParams[4];

        if(SingletonBehaviour<AudioController>.Instance.IsSFXOn())
        {
            m_pToastSound.Play();
        }

        yield return StartCoroutine(FadeTextToFullAlpha(0f, m_pCanvasGroup));

        // A value outside the five positions throws KeyNotFoundException.
        RectTransform pToastOjb = m_dToastDict[(int) eToastPosition];
        m_pDynamicToastTransform.position = pToastOjb.position;

        m_pDynamicToastTextObject.text = sMessage;

        m_pDynamicToastTransform.gameObject.SetActive(true);

        // Time is split 10%, 70% and 20%: a 2-second toast fades in over 0.2 s, holds for 1.4 s
        // and fades out over 0.4 s.
        yield return FadeTextToFullAlpha(fDuration * 0.1f, m_pCanvasGroup);

        // WaitForSeconds follows Time.timeScale, so at a time scale of 0 the hold never ends while
        // the fades still advance.
        yield return new WaitForSeconds(fDuration * 0.7f);

        // Without the fade the panel vanishes right after the hold, so the toast lasts 80% of
        // fDuration.
        if(bFaddingAnimation)
        {
            yield return FadeTextToZeroAlpha(fDuration * 0.2f, m_pCanvasGroup);
        }

        m_pDynamicToastTransform.gameObject.SetActive(false);

        if(pEndCallback != null)
        { 
            pEndCallback();
        }
    }

    private IEnumerator FadeTextToFullAlpha(float fDuration, CanvasGroup pCanvasGroup)
    {
        float fStartAlpha = 0;
        float fEndAlpha = 1;

        pCanvasGroup.alpha = fStartAlpha;

        if(0f == fDuration)
        {
            pCanvasGroup.alpha = fEndAlpha;
        }
        else
        {
            float fUnscaledTime = 0;

            while(fUnscaledTime < fDuration)
            {
                // continue lerping from where we left off
                float fTime = fUnscaledTime / fDuration;
                // The factor is elapsed time over duration, e.g. 0.1 s into a 0.4 s fade gives
                // alpha 0.25.
                pCanvasGroup.alpha = Mathf.Lerp(fStartAlpha, fEndAlpha, fTime);

                // stall a loop
                yield return null;
                fUnscaledTime += Time.unscaledDeltaTime;
            }
        }
    }

    private IEnumerator FadeTextToZeroAlpha(float fDuration, CanvasGroup pCanvasGroup)
    {
        float fStartAlpha = 1;
        float fEndAlpha = 0;

        pCanvasGroup.alpha = fStartAlpha;

        RectTransform pRectTransform = pCanvasGroup.GetComponent<RectTransform>();
        // The fade-out also slides the canvas group's RectTransform m_fAnimationDistance along its
        // own up axis, eased by m_pAnimationCurve, while alpha falls linearly.
        Vector2 vStartPosition = pRectTransform.position;
        Vector2 vEndPosition = pRectTransform.position + pRectTransform.up * m_fAnimationDistance;

        if(0f == fDuration)
        {
            pCanvasGroup.alpha = fEndAlpha;
        }
        else
        {
            float fUnscaledTime = 0;

            while(fUnscaledTime < fDuration)
            {
                // continue lerping from where we left off
                float fTime = fUnscaledTime / fDuration;
                pCanvasGroup.alpha = Mathf.Lerp(fStartAlpha, fEndAlpha, fTime);
                pRectTransform.position = Vector2.Lerp(vStartPosition, vEndPosition, m_pAnimationCurve.Evaluate(fTime));

                // stall a loop
                yield return null;
                fUnscaledTime += Time.unscaledDeltaTime;
            }
        }
    }

    /// <summary>
    /// Sample call: a 2-second toast at MiddleBottom with fading.
    /// </summary>
    public void ShowToastExample()
    {
        ShowToast("Showing toast example", 2f, ToastPosition.MiddleBottom);
    }
}
