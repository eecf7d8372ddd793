/*
 * Plays one of two optional tween groups to send a UI element back or bring it forward, each as a
 * coroutine that yields every frame until its group stops playing.
 */
using UnityEngine;
using System.Collections;
using MTGPQ.Model;
using MTGPQ.Data;

namespace MTGPQ.View
{
	public class UGUIControlView : MonoBehaviour
	{
		[SerializeField, ShowName] private Lorrorio.Tween.TweenGroup sendToBackTween;
		[SerializeField, ShowName] private Lorrorio.Tween.TweenGroup bringToFrontTween;
	
		
		public IEnumerator DoSendToBack()
		{
			if (null != sendToBackTween)
			{
				sendToBackTween.PlayGroup();
			}
			// A missing tween group ends the coroutine at once instead of waiting.
			while (null != sendToBackTween && sendToBackTween.IsPlaying)
			{
				yield return null;
			}
		}

		public IEnumerator DoBringToFront()
		{
			if (null != bringToFrontTween)
			{
				bringToFrontTween.PlayGroup();
			}
			while (null != bringToFrontTween && bringToFrontTween.IsPlaying)
			{
				yield return null;
			}
		}
	}
}
