namespace MTGPQ.Model
{
	/// <summary>
	/// What a support request tells of the player
	/// </summary>
	public class CustomerMetadata : ICustomerMetadata
	{
		public string GameName { get; set; }

		public string Language { get; set; }

		public int TotalMoneySpent { get; set; }

		public bool HasSpentMoney { get; set; }

		public bool HasSpentMoneyLastMonth { get; set; }

		public bool NewUser { get; set; }
	}
}
