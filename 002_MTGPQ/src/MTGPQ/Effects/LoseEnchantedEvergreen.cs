/*
 * Empty EffectBase subclass; its type alone distinguishes it.
 */
using UnityEngine;
using MTGPQ.Data;
using MTGPQ.Effects;


namespace MTGPQ.Effects
{
	public class LoseEnchantedEvergreen : EffectBase
	{
	}
}
