using UnityEngine;
using MTGPQ;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Effects;
using MTGPQ.Model;

namespace MTGPQ.Effects
{
	public abstract class ProtectionFromBase : EvergreenBase
	{
		#region Properties: public
		public abstract ManaColor Color { get; }
		#endregion
	}
}
