namespace MTGPQ.Data
{
	public enum CardInternalStatus
	{
		ToBeImplemented 	= 0,	// Has categories and valid elements but no actions. Will appear in url request for cards and b deck verification!
		ToBalance 			= 1,	// Has category, mana cost and valid elements with missing stats and no actions. Will appear in url request for cards and b deck verification!
		/// <summary>
		/// Done is 2, not zero, so a default CardInternalStatus is ToBeImplemented.
		/// </summary>
		Done				= 2,	// Card fully implemented
		ToCheck				= 3,	// Card requires manual verification, not visible in game
		Unused				= 4		// Card won't be part of the game but will be referenced
	}
}
