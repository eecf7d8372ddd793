/*
 * Component effect that marks its host with the double strike evergreen type when Unity wakes it.
 */
using UnityEngine;
using MTGPQ.Model;
using MTGPQ.Controller;

namespace MTGPQ.Effects
{
public class DoubleStrike : EvergreenBase
{
	public DoubleStrike()
	{

	}

	protected override void Awake()
	{
		base.Awake();
		SetEvergreenType(MTGPQ.Data.EvergreenType.DoubleStrike);
	}
}
}
