/*
 * Lists the VIP levels Basic, Pro and Master, with None at zero.
 */
namespace MTGPQ.Data
{
  public enum VIPType
  {
    None,
    Basic,
    Pro,
    Master
  }
}
