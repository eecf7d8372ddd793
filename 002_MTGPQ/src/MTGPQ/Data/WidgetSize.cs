/*
 * Lists widget sizes in lowercase; medium is zero and big is one.
 */
namespace MTGPQ.Data
{
  public enum WidgetSize
  {
    medium,
    big
  }
}
