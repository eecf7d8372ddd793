using UnityEngine;
using MTGPQ.Data;
using MTGPQ.Effects;
using MTGPQ.Model;

namespace MTGPQ.Effects
{
	public class ModifyCost : EffectBase
	{
		// Whether the card's view animates the change of its cost
		public bool Animated { get; set; }
	}
}
