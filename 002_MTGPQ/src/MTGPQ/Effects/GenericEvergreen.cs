/*
 * Evergreen effect of the Generic type that also holds a Prefix string. Outside code can read and
 * set the prefix, and the class has no other behavior.
 */
using UnityEngine;
using MTGPQ;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Effects;
using MTGPQ.Model;

namespace MTGPQ.Effects
{
	public class GenericEvergreen : EvergreenBase
	{
		#region Fields (1)

		private string _prefix;

		#endregion

		#region Methods: protected
		protected override void Awake()
		{
			base.Awake ();

			SetEvergreenType (EvergreenType.Generic);
		}
		#endregion

		#region Properties: public

		public string Prefix
		{
			get
			{
				return _prefix;
			}
			set
			{
				_prefix = value;
			}
		}

		#endregion
	}
}
