/*
 * Marks a referral role, referrer or referree, with None at zero.
 */
namespace MTGPQ.Data
{
  public enum ReferralType
  {
    None,
    Referrer,
    Referree
  }
}
