using UnityEngine;
using MTGPQ.Data;
using MTGPQ.Effects;
using MTGPQ.Model;

namespace MTGPQ.Effects
{
	public class ConvokeEffect : EvergreenBase
	{
		// The convoke cost of the card: the creatures it needs to be cast
		public int Cost
		{
			get
			{
				return GetCard().Data.ConvokeCost;
			}
		}

		protected override void Awake()
		{
			base.Awake ();

			SetEvergreenType (EvergreenType.Convoke);
		}
	}
}
