// Plain stand-in of a view: a card shown large with its experience bar and mastery badge; nothing is drawn, no animation plays.
using Lorrorio.Tween;
using UnityEngine;

public class UGUIDetailedCardView : MonoBehaviour
{
	public void SetExpContentVisible(bool bVisible)
	{
	}

	public void SetStatsVisible(bool bVisible)
	{
	}

	public void SetExpAmount(float fExp, int iTotalExp)
	{
	}

	public void SetExpGained(int iExp)
	{
	}

	// No tween plays here: nothing to wait for
	public TweenGroup SetMasteredContentVisible(bool bVisible, bool bAnimate)
	{
		return null;
	}
}
