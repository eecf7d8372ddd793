namespace MTGPQ.Model
{
	public class DamageResult
	{
		public DamageResult(int iAmount)
		{
			Amount = iAmount;
		}

		public int Amount { get; private set; }
	}
}
