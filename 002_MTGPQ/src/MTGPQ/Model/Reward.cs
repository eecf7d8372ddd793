/*
 * Builds a display view of a reward from its RewardData. The constructor looks up the referenced
 * entity in the database that matches the reward type and caches a name and a promotional image
 * URL. RewardType and Amount are read straight from the stored data on each access.
 */
namespace MTGPQ.Model
{
	using MTGPQ.Data;

	public class  Reward
	{
		#region Member Variables
		
		RewardData _data;
		string _name;
		string _promotionalImageUrl;
		
		#endregion

		
		public Reward(RewardData data)
		{
			// ProductId is resolved against a different database for each reward type; unlisted
			// types fall to default and leave Name and PromotionalImageUrl null.
			switch (data.RewardType) {
			case MTGPQ.Data.RewardType.Planeswalker:
				PlaneswalkerData planeswalkerData;
				Entity entityPlaneswalker =ApplicationContextProxy.StaticDatabaseLocator.Get<IPlaneswalkerDatabase> ().GetPlaneswalker (data.ProductId);
				// A missing planeswalker leaves both fields null. A found one without
				// PlaneswalkerData keeps its name but gets a null image URL, and one whose Art is
				// null gets an empty URL.
				if (entityPlaneswalker != null) {
					planeswalkerData = entityPlaneswalker.GetComponent<PlaneswalkerData> ();
					_name = entityPlaneswalker.Name;
					if (planeswalkerData != null) {
						_promotionalImageUrl = planeswalkerData.Art != null ? planeswalkerData.Art.PromotionalImageUrl : string.Empty;
					}
				} 
				break;
			case MTGPQ.Data.RewardType.ClaimableReward:
				Entity entityReward =ApplicationContextProxy.StaticDatabaseLocator.Get<IProductDatabase> ().GetProduct (data.ProductId);
				ProductStoreData rewardData = entityReward.GetComponent<ProductStoreData> ();
				_name = rewardData.GetLocalizedName ();
				// Claimable and box rewards share one fixed image URL instead of taking one from
				// their entity.
				_promotionalImageUrl = "https://game-data.example/messages/eeee28f3879448c84103ba7695e730a6";
				break;
			case MTGPQ.Data.RewardType.BoxProduct:
				Entity entityBox =ApplicationContextProxy.StaticDatabaseLocator.Get<IBoxDatabase> ().GetBox (data.ProductId);
				_name = Lorrorio.Localization.Localization.GetString (entityBox.Name);
				_promotionalImageUrl = "https://game-data.example/messages/eeee28f3879448c84103ba7695e730a6";
				break;
			case MTGPQ.Data.RewardType.UniqueCard:
				CardData cardData;
				CardArtData cardArtData;
				Entity entityCard =ApplicationContextProxy.StaticDatabaseLocator.Get<ICardDatabase> ().GetCard (data.ProductId);
				// A missing card leaves both fields null, while missing CardData or CardArtData
				// components give empty strings instead.
				if (entityCard != null) {
					cardData = entityCard.GetComponent<CardData> ();
					_name = cardData != null ? DescriptionGenerator.GenerateLocKeyTitle (cardData.Title) : string.Empty;
					cardArtData = entityCard.GetComponent<CardArtData> ();
					_promotionalImageUrl = cardArtData != null ? cardArtData.PromotionalImageUrl : string.Empty;
				} 
				break;
			default:
				break;
			}
			_data = data;
			
		}

		#region Properties
		
		public string Name
		{
			get
			{
				return _name;
			}
		}
		
		public string PromotionalImageUrl
		{
			get
			{
				return _promotionalImageUrl;
			}
		}
		
		public RewardType RewardType
		{
			get
			{
				return _data.RewardType;
			}
		}
		
		public int Amount
		{
			get
			{
				return _data.Amount;
			}
		}
		#endregion
	}
}
