/*
 * Ability tags as single bits from 0x01 to 0x20, so several tags fit together in one value.
 */
using UnityEngine;

namespace MTGPQ
{
	public enum AbilityTagType
	{
		None					=	0x00,
		EnterBattlefieldTrigger	= 	0x01,
		ReplaceFetchEffect		=	0x02,
		ActivateEffect			=	0x04,
		SpawnHumanEffect		=	0x08,
        GiveBasicEvergreen      =   0x10,
        NoType                  =   0x20,
	}
}
