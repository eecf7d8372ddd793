/*
 * Lists the selection states Active, Success, Error and Canceled, counting from zero.
 */
namespace MTGPQ.Selectors
{
  public enum SelectionStatus
  {
    Active,
    Success,
    Error,
    Canceled,
  }
}
