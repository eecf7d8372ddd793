/*
 * Keeps track of the creatures a card has enchanted. EnchantCreatures records the targets and adds
 * an Enchanted marker component to each one, pointing back at the controller and this card. Start
 * hooks a listener to the card's discard event, which clears the list and the flag, and OnDestroy
 * unhooks it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using Lorrorio.Core;
using MTGPQ;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Effects;
using MTGPQ.Model;
using MTGPQ.Service;


namespace MTGPQ.Effects
{
	public class Enchant : EffectBase
	{
		#region Fields (2)



		private bool _enchanted;
		private List<Creature> _targetCreatures;

		#endregion

		#region Constructors (1)

		public Enchant()
		{
			_targetCreatures = new List<Creature>();
		}

		#endregion


		#region Properties: public


		public List<Creature> TargetCreatures
		{
			get
			{
				return _targetCreatures;
			}
		}

		public bool Enchanted
		{
			get
			{
				return _enchanted;
			}
		}

		#endregion

		#region Methods: protected

		protected override void Start ()
		{
			base.Start ();

			GetCard ().OnDiscard.AddListener (OnDiscard);
		}

		protected override void OnDestroy()
		{
			base.OnDestroy ();
			GetCard ().OnDiscard.RemoveListener (OnDiscard);
		}
		#endregion 

		#region Methods (2)

		/// <summary>
		/// Targets are appended rather than replaced, so repeated calls accumulate creatures. An
		/// empty list still sets the flag to true.
		/// </summary>
		public void EnchantCreatures(PlayerController controller, List<Creature> targets)
		{
			_targetCreatures.AddRange (targets);
			for (int i = 0; i < targets.Count; i++)
			{
				Enchanted enchanted = targets [i].gameObject.AddComponent <Enchanted>();
				enchanted.Controller = controller;
				enchanted.Source = GetCard ();
			}
			_enchanted = true;
		}

		public void OnDiscard()
		{
			_targetCreatures.Clear ();
			_enchanted = false;
		}


		#endregion
	}
}
