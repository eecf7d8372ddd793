using UnityEngine;
using MTGPQ.Data;
using MTGPQ.Effects;
using MTGPQ.Model;

namespace MTGPQ.Effects
{
	public class Converge : EvergreenBase
	{
		// The colours of mana the card holds so far
		public int ColorsCount
		{
			get
			{
				Mana pMana = GetCard().Mana;
				int iColors = 0;
				foreach (ManaColor eColor in Mana.BasicColors)
				{
					if (Mana.GetManaAmount(pMana.Accumulated, eColor) > 0)
					{
						iColors++;
					}
				}
				return iColors;
			}
		}

		protected override void Awake()
		{
			base.Awake ();

			SetEvergreenType (EvergreenType.Converge);
		}
	}
}
