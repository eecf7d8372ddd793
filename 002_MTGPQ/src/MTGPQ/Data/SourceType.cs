/*
 * Lists the source kinds This, Any and Player, with This at zero.
 */
namespace MTGPQ.Data
{
  public enum SourceType
  {
    This,
    Any,
    Player
  }
}
