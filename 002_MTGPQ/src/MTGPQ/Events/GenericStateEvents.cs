/*
 * Lists the generic state events Close, Back, OnBackClicked and GateH_1, counting from zero.
 */
namespace MTGPQ.Events
{
  public enum GenericStateEvents
  {
    Close,
    Back,
    OnBackClicked,
    GateH_1
  }
}
