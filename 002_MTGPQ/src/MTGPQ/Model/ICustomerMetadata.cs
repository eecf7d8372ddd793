/*
 * Holds settable customer fields: game name, language, total spend, spending flags and new-user
 * status.
 */
namespace MTGPQ.Model
{
  public interface ICustomerMetadata
  {
    string GameName { get; set; }

    string Language { get; set; }

    int TotalMoneySpent { get; set; }

    bool HasSpentMoney { get; set; }

    bool HasSpentMoneyLastMonth { get; set; }

    bool NewUser { get; set; }
  }
}
