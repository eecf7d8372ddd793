namespace MTGPQ.Data
{
	public static class CardDataExtensions
	{
		// A component of the card's entity in the card database (its CardData is the card's own data)
		public static T GetComponent<T>(this CardData card) where T : IComponent
		{
			return ApplicationContextProxy.StaticDatabaseLocator.Get<ICardDatabase>().GetCard(card.Id).GetComponent<T>();
		}
	}
}
