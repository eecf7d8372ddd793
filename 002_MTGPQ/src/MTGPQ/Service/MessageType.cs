/*
 * Lists message kinds, with Default at zero and Vip at one.
 */
namespace MTGPQ.Service
{
  public enum MessageType
  {
    Default,
    Vip,
  }
}
