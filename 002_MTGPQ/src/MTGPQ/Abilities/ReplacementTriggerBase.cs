using System.Collections.Generic;
using Lorrorio.Core;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Model;

namespace MTGPQ.Abilities
{
	public abstract class ReplacementTriggerBase : CoreMonoBehaviour
	{
		public Card SourceCard { get; set; }
		public PlayerController SourceController { get; set; }
		public List<ActionData> Instead { get; set; } = new List<ActionData>();
	}
}
