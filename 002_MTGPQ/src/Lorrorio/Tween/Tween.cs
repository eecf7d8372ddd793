using UnityEngine;

namespace Lorrorio.Tween
{
	public static class Tween
	{
		public static void PlayTween(Transform tTarget, TweenData pData)
		{
			TweenGroup pGroup = tTarget.gameObject.AddComponent<TweenGroup>();
			pGroup.tweenParameter.Add(new TweenParameter { target = tTarget, data = pData });
			pGroup.OnTweenComplete.AddListener(() => Object.Destroy(pGroup));
			pGroup.PlayGroup();
		}
	}
}
