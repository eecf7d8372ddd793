/*
 * Indestructible evergreen effect that also stores an integer Amount. Nothing in this class limits
 * the amount's range or changes it.
 */
using UnityEngine;
using MTGPQ;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Effects;
using MTGPQ.Model;

namespace MTGPQ.Effects
{
	public class Indestructible : EvergreenBase
	{
		#region Fields (1)

		/// <summary>
		/// Stays at zero until Amount is set.
		/// </summary>
		private int _indestructibleAmount;

		#endregion

		#region Properties: public

		public int Amount
		{
			get
			{
				return _indestructibleAmount;
			}
			set
			{
				_indestructibleAmount = value;
			}
		}

		#endregion

		#region Methods: protected
		protected override void Awake()
		{
			base.Awake ();

			SetEvergreenType (EvergreenType.Indestructible);
		}
		#endregion
	}
}
