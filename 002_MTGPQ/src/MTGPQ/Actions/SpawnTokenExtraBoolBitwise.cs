namespace MTGPQ.Actions
{
    /// <summary>
    /// Describes the operations available in the SpawnTokenAction parameters ExtraParam[]
    /// </summary>
    public enum SpawnTokenExtraBoolBitwise
    {
        /// <summary>
        /// No operation
        /// </summary>
        None = 0x00,

        /// <summary>
        /// Assigns the spawned token to the card's owner
        /// </summary>
        SpawnFromCardOwner = 0x01,

    }
}
