/*
 * Lists generic popup results: four buttons, Close, two options and Confirm.
 */
namespace MTGPQ.Events
{
  public enum GenericPopupEvents
  {
    Button0,
    Button1,
    Button2,
    Button3,
    Close,
    Option0,
    Option1,
    Confirm
  }
}
