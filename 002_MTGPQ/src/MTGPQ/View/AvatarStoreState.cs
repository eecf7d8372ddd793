namespace MTGPQ.View
{
	// Whether an avatar's planeswalker can be bought: shown on its avatar
	public enum AvatarStoreState
	{
		None,
		NotAvailable,
		WillBeAvailableSoon,
		IsAvailableInStore
	}
}
