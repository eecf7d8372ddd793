/*
 * Marks the component as Menace evergreen during Awake, after base setup.
 */
using UnityEngine;

namespace MTGPQ.Effects
{
	public class ModifyDamage : EffectBase {

		private int _amount = 0;
		private bool _destroyOnUse = false;

		public int Amount
		{
			get
			{
				return _amount;
			}
			set
			{
				_amount = value;
			}
		}

		public bool DestroyOnUse
		{
			get { return _destroyOnUse; }
			set { _destroyOnUse = value; }
		}

		public int Modify(int orignalDamage)
		{
			int iModifiedDamage = orignalDamage + _amount;

			// Example: 3 damage with Amount -5 gives -2, which becomes 0.
			iModifiedDamage = Mathf.Max(iModifiedDamage, 0);

			if (DestroyOnUse)
			{
				GameObject.Destroy(this);
			}

			return iModifiedDamage;
		}

		public override void CopyEffect(IEffect other)
		{
			base.CopyEffect(other);
			ModifyDamage otherEffect = other as ModifyDamage;
			if (otherEffect != null)
			{
				this._amount = otherEffect.Amount;
				this._destroyOnUse = otherEffect.DestroyOnUse;
			}
		}
	}
}
