using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Lorrorio.Tween
{
	public class TweenGroup : MonoBehaviour
	{
		private const float PI = (float)System.Math.PI;

		public List<TweenParameter> tweenParameter = new List<TweenParameter>();
		public UnityEvent OnTweenComplete = new UnityEvent();

		private int m_iPlayId;
		private bool m_bPlaying;
		private bool m_bReversed;
		private float m_fEndTime = 1f;

		public bool IsPlaying
		{
			get { return m_bPlaying; }
		}

		public TweenData MainTweenData
		{
			get { return tweenParameter[0].data; }
		}

		public float Duration
		{
			get
			{
				float fDuration = 0f;
				foreach (TweenParameter pParam in tweenParameter)
				{
					if (IsValid(pParam))
					{
						fDuration = Mathf.Max(fDuration, pParam.data.duration);
					}
				}
				return fDuration;
			}
		}

		public void PlayGroup()
		{
			PlayGroup(0f, 1f, 1f);
		}

		public void PlayGroup(float fStartTime, float fEndTime, float fSpeed)
		{
			int iPlayId = Begin(fEndTime);
			StartCoroutine(Run(iPlayId, fStartTime, fEndTime, fSpeed, false));
		}

		// Played by the caller's coroutine; start and destination targets are read again every frame.
		public IEnumerator PlayGroupForceUpdate()
		{
			int iPlayId = Begin(1f);
			return Run(iPlayId, 0f, 1f, 1f, true);
		}

		public IEnumerator PlayAndWait()
		{
			return PlayAndWait(0f, 1f, 1f);
		}

		public IEnumerator PlayAndWait(float fStartTime, float fEndTime, float fSpeed)
		{
			PlayGroup(fStartTime, fEndTime, fSpeed);
			while (m_bPlaying)
			{
				yield return null;
			}
		}

		public void UpdateTime(float fTime)
		{
			m_iPlayId++;
			m_bPlaying = false;
			Capture(false);
			Apply(fTime);
		}

		public void ReverseAll()
		{
			m_bReversed = !m_bReversed;
		}

		public void OverrideAllTargets(Transform tTarget)
		{
			foreach (TweenParameter pParam in tweenParameter)
			{
				pParam.target = tTarget;
			}
		}

		public void CancelAll(bool bComplete)
		{
			m_iPlayId++;
			m_bPlaying = false;
			if (bComplete)
			{
				EndTween();
			}
		}

		public void EndTween()
		{
			m_iPlayId++;
			m_bPlaying = false;
			Apply(m_fEndTime);
			OnTweenComplete.Invoke();
		}

		private int Begin(float fEndTime)
		{
			m_bPlaying = false;
			m_fEndTime = fEndTime;
			Capture(true);
			return ++m_iPlayId;
		}

		private IEnumerator Run(int iPlayId, float fStartTime, float fEndTime, float fSpeed, bool bFollowTargets)
		{
			m_bPlaying = true;
			float fTime = fStartTime;
			Apply(fTime);
			while (fTime != fEndTime)
			{
				yield return null;
				if (iPlayId != m_iPlayId)
				{
					yield break;
				}
				float fDuration = Duration;
				fTime = fDuration > 0f ? Mathf.MoveTowards(fTime, fEndTime, Time.deltaTime * fSpeed / fDuration) : fEndTime;
				if (bFollowTargets)
				{
					Capture(false);
				}
				Apply(fTime);
			}
			m_bPlaying = false;
			OnTweenComplete.Invoke();
		}

		private static bool IsValid(TweenParameter pParam)
		{
			return pParam != null && pParam.target != null && pParam.data != null;
		}

		// From/to values of each tween, swapped when the group is reversed. A start from the current value is kept until the next play.
		private void Capture(bool bFreshStart)
		{
			foreach (TweenParameter pParam in tweenParameter)
			{
				if (!IsValid(pParam))
				{
					continue;
				}
				PropertyType eType = pParam.data.propertyType;
				if (pParam.startFromCurrentValue && (bFreshStart || !pParam.m_bHasStart))
				{
					pParam.m_vStart = Read(pParam.target, eType);
					pParam.m_bHasStart = true;
				}
				Vector4 vStart = pParam.startFromCurrentValue ? pParam.m_vStart
					: pParam.startTarget != null ? Read(pParam.startTarget, eType) : Uniform(pParam.target, eType, pParam.data.FromFloat);
				Vector4 vEnd = pParam.destinationTarget != null ? Read(pParam.destinationTarget, eType) : Uniform(pParam.target, eType, pParam.data.ToFloat);
				pParam.m_vFrom = m_bReversed ? vEnd : vStart;
				pParam.m_vTo = m_bReversed ? vStart : vEnd;
			}
		}

		// fTime is the group's normalized time; shorter tweens of the group end earlier.
		private void Apply(float fTime)
		{
			float fDuration = Duration;
			foreach (TweenParameter pParam in tweenParameter)
			{
				if (!IsValid(pParam))
				{
					continue;
				}
				TweenData pData = pParam.data;
				float fLocal = pData.duration > 0f ? Mathf.Clamp01(fTime * fDuration / pData.duration) : (fTime > 0f ? 1f : 0f);
				Vector4 vValue = pData.propertyType == PropertyType.enable
					? (fLocal >= 1f ? pParam.m_vTo : pParam.m_vFrom)
					: pParam.m_vFrom + (pParam.m_vTo - pParam.m_vFrom) * Ease(pData.ease, fLocal);
				Write(pParam.target, pData.propertyType, vValue);
			}
		}

		private static Vector4 Uniform(Transform tTarget, PropertyType eType, float fValue)
		{
			switch (eType)
			{
				case PropertyType.color:
					Vector4 vColor = Read(tTarget, eType);
					vColor.w = fValue;
					return vColor;
				case PropertyType.localRotation:
					return new Vector4(0f, 0f, fValue, 0f);
				default:
					return new Vector4(fValue, fValue, fValue, fValue);
			}
		}

		private static Vector4 Read(Transform tTarget, PropertyType eType)
		{
			RectTransform tRect = tTarget as RectTransform;
			switch (eType)
			{
				case PropertyType.color:
					return tTarget.GetComponent<Graphic>() is Graphic pGraphic ? pGraphic.color : Color.white;
				case PropertyType.localScale:
					return tTarget.localScale;
				case PropertyType.localPosition:
					return tTarget.localPosition;
				case PropertyType.position:
					return tTarget.position;
				case PropertyType.localRotation:
					return tTarget.localRotation.eulerAngles;
				case PropertyType.enable:
					return new Vector4(tTarget.gameObject.activeSelf ? 1f : 0f, 0f, 0f, 0f);
				case PropertyType.alpha:
					if (tTarget.GetComponent<CanvasGroup>() is CanvasGroup pGroup)
					{
						return new Vector4(pGroup.alpha, 0f, 0f, 0f);
					}
					return new Vector4(tTarget.GetComponent<Graphic>() is Graphic pAlphaGraphic ? pAlphaGraphic.color.a : 1f, 0f, 0f, 0f);
				case PropertyType.layoutMinHeight:
				case PropertyType.layoutPreferedHeight:
				case PropertyType.layoutMinWidth:
					LayoutElement pLayout = tTarget.GetComponent<LayoutElement>();
					if (pLayout == null)
					{
						return new Vector4();
					}
					float fLayout = eType == PropertyType.layoutMinHeight ? pLayout.minHeight : eType == PropertyType.layoutMinWidth ? pLayout.minWidth : pLayout.preferredHeight;
					return new Vector4(fLayout, 0f, 0f, 0f);
			}
			if (tRect == null)
			{
				return new Vector4();
			}
			switch (eType)
			{
				case PropertyType.anchorMax:		return tRect.anchorMax;
				case PropertyType.anchorMin:		return tRect.anchorMin;
				case PropertyType.sizeDelta:		return tRect.sizeDelta;
				case PropertyType.anchoredPosition:	return tRect.anchoredPosition;
				case PropertyType.offsetMax:		return tRect.offsetMax;
				case PropertyType.offsetMin:		return tRect.offsetMin;
				default:							return new Vector4();
			}
		}

		private static void Write(Transform tTarget, PropertyType eType, Vector4 vValue)
		{
			RectTransform tRect = tTarget as RectTransform;
			switch (eType)
			{
				case PropertyType.color:
					if (tTarget.GetComponent<Graphic>() is Graphic pGraphic)
					{
						pGraphic.color = vValue;
					}
					break;
				case PropertyType.localScale:
					tTarget.localScale = vValue;
					break;
				case PropertyType.localPosition:
					tTarget.localPosition = vValue;
					break;
				case PropertyType.position:
					tTarget.position = vValue;
					break;
				case PropertyType.localRotation:
					tTarget.localRotation = Quaternion.Euler(vValue);
					break;
				case PropertyType.enable:
					tTarget.gameObject.SetActive(vValue.x >= 0.5f);
					break;
				case PropertyType.alpha:
					if (tTarget.GetComponent<CanvasGroup>() is CanvasGroup pGroup)
					{
						pGroup.alpha = vValue.x;
					}
					else if (tTarget.GetComponent<Graphic>() is Graphic pAlphaGraphic)
					{
						Color cColor = pAlphaGraphic.color;
						cColor.a = vValue.x;
						pAlphaGraphic.color = cColor;
					}
					break;
				case PropertyType.layoutMinHeight:
				case PropertyType.layoutPreferedHeight:
				case PropertyType.layoutMinWidth:
					LayoutElement pLayout = tTarget.GetComponent<LayoutElement>();
					if (pLayout == null)
					{
						break;
					}
					if (eType == PropertyType.layoutMinHeight)
					{
						pLayout.minHeight = vValue.x;
					}
					else if (eType == PropertyType.layoutMinWidth)
					{
						pLayout.minWidth = vValue.x;
					}
					else
					{
						pLayout.preferredHeight = vValue.x;
					}
					break;
				case PropertyType.anchorMax:		if (tRect != null) tRect.anchorMax = vValue; break;
				case PropertyType.anchorMin:		if (tRect != null) tRect.anchorMin = vValue; break;
				case PropertyType.sizeDelta:		if (tRect != null) tRect.sizeDelta = vValue; break;
				case PropertyType.anchoredPosition:	if (tRect != null) tRect.anchoredPosition = vValue; break;
				case PropertyType.offsetMax:		if (tRect != null) tRect.offsetMax = vValue; break;
				case PropertyType.offsetMin:		if (tRect != null) tRect.offsetMin = vValue; break;
			}
		}

		// Easings of iTween's names; "out" and "in-out" are built from the "in" curve. animationCurve has no curve here and stays linear.
		private static float Ease(EaseType eEase, float t)
		{
			switch (eEase)
			{
				case EaseType.easeInQuad:		return t * t;
				case EaseType.easeInCubic:		return t * t * t;
				case EaseType.easeInQuart:		return t * t * t * t;
				case EaseType.easeInQuint:		return t * t * t * t * t;
				case EaseType.easeInSine:		return 1f - Mathf.Cos(t * PI * 0.5f);
				case EaseType.easeInExpo:		return t <= 0f ? 0f : Mathf.Pow(2f, 10f * (t - 1f));
				case EaseType.easeInCirc:		return 1f - Mathf.Sqrt(1f - t * t);
				case EaseType.easeInBack:		return t * t * (2.70158f * t - 1.70158f);
				case EaseType.easeInElastic:	return t <= 0f || t >= 1f ? t : -Mathf.Pow(2f, 10f * t - 10f) * Mathf.Sin((10f * t - 10.75f) * (2f * PI / 3f));
				case EaseType.easeInBounce:		return 1f - BounceOut(1f - t);
				case EaseType.easeOutBounce:	return BounceOut(t);
				case EaseType.easeInOutBounce:	return InOut(EaseType.easeInBounce, t);
				case EaseType.easeOutQuad:		return Out(EaseType.easeInQuad, t);
				case EaseType.easeOutCubic:		return Out(EaseType.easeInCubic, t);
				case EaseType.easeOutQuart:		return Out(EaseType.easeInQuart, t);
				case EaseType.easeOutQuint:		return Out(EaseType.easeInQuint, t);
				case EaseType.easeOutSine:		return Out(EaseType.easeInSine, t);
				case EaseType.easeOutExpo:		return Out(EaseType.easeInExpo, t);
				case EaseType.easeOutCirc:		return Out(EaseType.easeInCirc, t);
				case EaseType.easeOutBack:		return Out(EaseType.easeInBack, t);
				case EaseType.easeOutElastic:	return Out(EaseType.easeInElastic, t);
				case EaseType.easeInOutQuad:	return InOut(EaseType.easeInQuad, t);
				case EaseType.easeInOutCubic:	return InOut(EaseType.easeInCubic, t);
				case EaseType.easeInOutQuart:	return InOut(EaseType.easeInQuart, t);
				case EaseType.easeInOutQuint:	return InOut(EaseType.easeInQuint, t);
				case EaseType.easeInOutSine:	return InOut(EaseType.easeInSine, t);
				case EaseType.easeInOutExpo:	return InOut(EaseType.easeInExpo, t);
				case EaseType.easeInOutCirc:	return InOut(EaseType.easeInCirc, t);
				case EaseType.easeInOutBack:	return InOut(EaseType.easeInBack, t);
				case EaseType.easeInOutElastic:	return InOut(EaseType.easeInElastic, t);
				case EaseType.easeSpring:		return (Mathf.Sin(t * PI * (0.2f + 2.5f * t * t * t)) * Mathf.Pow(1f - t, 2.2f) + t) * (1f + 1.2f * (1f - t));
				case EaseType.easeShake:		return Mathf.Sin(t * PI * 8f) * (1f - t);
				default:						return t;
			}
		}

		private static float Out(EaseType eIn, float t)
		{
			return 1f - Ease(eIn, 1f - t);
		}

		private static float InOut(EaseType eIn, float t)
		{
			return t < 0.5f ? Ease(eIn, 2f * t) * 0.5f : 1f - Ease(eIn, 2f - 2f * t) * 0.5f;
		}

		private static float BounceOut(float t)
		{
			if (t < 1f / 2.75f)
			{
				return 7.5625f * t * t;
			}
			if (t < 2f / 2.75f)
			{
				t -= 1.5f / 2.75f;
				return 7.5625f * t * t + 0.75f;
			}
			if (t < 2.5f / 2.75f)
			{
				t -= 2.25f / 2.75f;
				return 7.5625f * t * t + 0.9375f;
			}
			t -= 2.625f / 2.75f;
			return 7.5625f * t * t + 0.984375f;
		}
	}
}
