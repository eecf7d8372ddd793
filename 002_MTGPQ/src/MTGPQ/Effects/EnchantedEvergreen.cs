/*
 * Evergreen effect of the Enchanted type. It remembers a planeswalker ability, a linked effect and
 * an ID, all set through plain setters, so that its removal can undo the registration and the
 * linked effect.
 */
using UnityEngine;
using System.Collections;
using Lorrorio.Core;
using MTGPQ.Data;
using MTGPQ.Effects;
using MTGPQ.Model;



namespace MTGPQ.Effects
{
	public class EnchantedEvergreen : EvergreenBase
	{
		#region Fields

		protected PlaneswalkerAbilityData m_pSourceAbility;
		protected EffectBase m_pEffect;
		protected string m_sEnchantedID;

		#endregion


		#region Methods: protected


		protected override void Awake()
		{
			base.Awake ();

			SetEvergreenType(EvergreenType.Enchanted);
		}


		#endregion

		#region Methods: public

		/// <summary>
		/// The ID is unregistered first, then the base removal runs to completion, and only after
		/// that is the linked effect removed using this effect's DurationType. With no effect
		/// controller, both controller steps are skipped.
		/// </summary>
		public override IEnumerator OnRemove()
		{
			EffectController pEffectController = GetCard().GetEffectController();
			if(pEffectController != null)
				pEffectController.EnchantmentsAlreadyAdded.Remove(m_sEnchantedID);
			yield return StartCoroutine(base.OnRemove());
			if(pEffectController != null)
				yield return StartCoroutine(pEffectController.RemoveEffect(m_pEffect, false, false, DurationType));
		}
		public void SetSourceAbility(PlaneswalkerAbilityData pSourceAbility) { m_pSourceAbility = pSourceAbility; }
		public PlaneswalkerAbilityData GetSourceAbility() { return m_pSourceAbility; }
		public void SetEffect(EffectBase pEffect) { m_pEffect = pEffect; }
		public EffectBase GetEffect() { return m_pEffect; }
		public void SetEnchantedId(string sEnchantedId) { m_sEnchantedID = sEnchantedId; }

		#endregion
	}
}
