namespace MTGPQ.Actions
{
	/// <summary>
	/// Describes the operations available in the MoveCardAction parameters ExtraParam[]
	/// </summary>
	public enum MoveCardExtraBoolBitwise
	{
		/// <summary>
		/// No operation
		/// </summary>
		None 					= 0x00,

		/// <summary>
		/// checks if the new location is not set. Useful when killing a token in battlefield, and you want to keep the GY display correct. Assign this action to set the correct one. Bitwise modifier 0
		/// </summary>
		DontChangePreviousLocation 	= 0x01,
	}
}
