/*
 * Lists the match shapes Line, X, T and L, with Unknown at zero.
 */
namespace MTGPQ.Model
{
  public enum MatchShape
  {
    Unknown,
    Line,
    XShape,
    TShape,
    LShape
  }
}
