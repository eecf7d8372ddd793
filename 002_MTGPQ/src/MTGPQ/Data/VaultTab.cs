/*
 * Lists the vault tabs Booster, Planeswalker and Featured; zero means Booster.
 */
namespace MTGPQ.Data
{
  public enum VaultTab
  {
    Booster,
    Planeswalker,
    Featured
  }
}
