/*
 * Marker component that Enchant attaches to each enchanted creature. It records the player
 * controller that applied it and the source card, and has no behavior of its own.
 */
using UnityEngine;
using Lorrorio.Core;
using MTGPQ;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Effects;
using MTGPQ.Model;
using MTGPQ.Service;

namespace MTGPQ.Effects
{
	public class Enchanted : MonoBehaviour
	{
		#region Fields (2)

		private PlayerController _controller;

		private Card _source;

		#endregion

		#region Properties (2)

		public PlayerController Controller
		{
			get
			{
				return _controller;
			}

			set
			{
				_controller = value;
			}
		}

		public Card Source
		{
			get
			{
				return _source;
			}

			set
			{
				_source = value;
			}
		}

		#endregion

	}
}
