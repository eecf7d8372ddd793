using System;
using MTGPQ.Data;

namespace MTGPQ.Effects
{
	public static class EffectUtility
	{
		public static Type GetTypeFromEvergreen(EvergreenType type)
		{
			switch (type)
			{
			case EvergreenType.CantAttack: return typeof(CantAttack);
			case EvergreenType.CantBeDisabled: return typeof(CantBeDisabledEvergreen);
			case EvergreenType.CantBlock: return typeof(CantBlock);
			case EvergreenType.Disabled: return typeof(Disabled);
			case EvergreenType.Divinity: return typeof(Divinity);
			case EvergreenType.DoubleFace: return typeof(DoubleSidedBase);
			case EvergreenType.DoubleStrike: return typeof(DoubleStrike);
			case EvergreenType.Embalm: return typeof(Embalm);
			case EvergreenType.Enchanted: return typeof(EnchantedEvergreen);
			case EvergreenType.Escape: return typeof(Escape);
			case EvergreenType.Escaped: return typeof(Escaped);
			case EvergreenType.Eternalize: return typeof(Eternalize);
			case EvergreenType.EventCard: return typeof(EventCard);
			case EvergreenType.ExperienceCounter: return typeof(ExperienceCounter);
			case EvergreenType.FakeBuried: return typeof(FakeBuried);
			case EvergreenType.FakeRiot: return typeof(FakeRiot);
			case EvergreenType.FirstStrike: return typeof(FirstStrike);
			case EvergreenType.Flash: return typeof(Flash);
			case EvergreenType.Flashback: return typeof(Flashback);
			case EvergreenType.Flying: return typeof(Flying);
			case EvergreenType.ForcedMutate: return typeof(ForcedMutateEvergreen);
			case EvergreenType.Generic: return typeof(GenericEvergreen);
			case EvergreenType.HasStoredMana: return typeof(HasStoredMana);
			case EvergreenType.Haste: return typeof(Haste);
			case EvergreenType.Heroic: return typeof(HeroicEvergreen);
			case EvergreenType.Hexproof: return typeof(Hexproof);
			case EvergreenType.Indestructible: return typeof(Indestructible);
			case EvergreenType.InfiniteMutate: return typeof(InfiniteMutateEvergreen);
			case EvergreenType.JumpStart: return typeof(JumpStartEffect);
			case EvergreenType.Legendary: return typeof(LegendaryEvergreen);
			case EvergreenType.Lifelink: return typeof(Lifelink);
			case EvergreenType.Madness: return typeof(Madness);
			case EvergreenType.MarkedToBeExiled: return typeof(MarkedToBeExiled);
			case EvergreenType.MarkedToDie: return typeof(MarkedToDie);
			case EvergreenType.MarkedToReturn: return typeof(MarkedToReturn);
			case EvergreenType.Menace: return typeof(Menace);
			case EvergreenType.Mentor: return typeof(MentorEffect);
			case EvergreenType.MindControl: return typeof(MindControlEffect);
			case EvergreenType.Morbid: return typeof(MorbidEvergren);
			case EvergreenType.Mutate: return typeof(MutateEvergreen);
			case EvergreenType.PreventDamage: return typeof(PreventDamage);
			case EvergreenType.ProtectionFromBlack: return typeof(ProtectionFromBlack);
			case EvergreenType.ProtectionFromBlue: return typeof(ProtectionFromBlue);
			case EvergreenType.ProtectionFromColorless: return typeof(ProtectionFromColorless);
			case EvergreenType.ProtectionFromGreen: return typeof(ProtectionFromGreen);
			case EvergreenType.ProtectionFromRed: return typeof(ProtectionFromRed);
			case EvergreenType.ProtectionFromWhite: return typeof(ProtectionFromWhite);
			case EvergreenType.Reinforced: return typeof(Reinforced);
			case EvergreenType.SplitCard: return typeof(SplitCard);
			case EvergreenType.Token: return typeof(Token);
			case EvergreenType.BattlefieldPriority: return typeof(BattlefieldPriority);
			}
			return null;
		}

		public static Type GetLoseTypeFromEvergreen(EvergreenType type)
		{
			switch (type)
			{
			case EvergreenType.AdventureCharacter: return typeof(LoseAdventure);
			case EvergreenType.Ascend: return typeof(LoseAscend);
			case EvergreenType.Berserker: return typeof(LoseBerserker);
			case EvergreenType.CantAttack: return typeof(LoseCantAttack);
			case EvergreenType.CantBeDestroyed: return typeof(LoseCantBeDestroyed);
			case EvergreenType.CantBeExiled: return typeof(LoseCantBeExiled);
			case EvergreenType.CantBlock: return typeof(LoseCantBlock);
			case EvergreenType.CantGetBuffed: return typeof(LoseCantGetBuffed);
			case EvergreenType.Deathtouch: return typeof(LoseDeathtouch);
			case EvergreenType.Defender: return typeof(LoseDefender);
			case EvergreenType.Devoid: return typeof(LoseDevoid);
			case EvergreenType.Divinity: return typeof(LoseDivinity);
			case EvergreenType.DoubleStrike: return typeof(LoseDoubleStrike);
			case EvergreenType.Enchanted: return typeof(LoseEnchantedEvergreen);
			case EvergreenType.FirstStrike: return typeof(LoseFirstStrike);
			case EvergreenType.Flash: return typeof(LoseFlash);
			case EvergreenType.Flying: return typeof(LoseFlying);
			case EvergreenType.Haste: return typeof(LoseHaste);
			case EvergreenType.Hexproof: return typeof(LoseHexproof);
			case EvergreenType.Indestructible: return typeof(LoseIndestructible);
			case EvergreenType.Lifelink: return typeof(LoseLifelink);
			case EvergreenType.Menace: return typeof(LoseMenace);
			case EvergreenType.Mentor: return typeof(LoseMentor);
			case EvergreenType.PreventDamage: return typeof(LosePreventDamage);
			case EvergreenType.Protection:
			case EvergreenType.ProtectionFromBlack:
			case EvergreenType.ProtectionFromBlue:
			case EvergreenType.ProtectionFromColorless:
			case EvergreenType.ProtectionFromGreen:
			case EvergreenType.ProtectionFromRed:
			case EvergreenType.ProtectionFromWhite: return typeof(LoseProtection);
			case EvergreenType.Reach: return typeof(LoseReach);
			case EvergreenType.Regeneration: return typeof(LoseRegeneration);
			case EvergreenType.Renowned: return typeof(LoseRenowned);
			case EvergreenType.Riot: return typeof(LoseRiot);
			case EvergreenType.Trample: return typeof(LoseTrample);
			case EvergreenType.Unblockable: return typeof(LoseUnblockable);
			case EvergreenType.Vigilance: return typeof(LoseVigilance);
			}
			return null;
		}
	}
}
