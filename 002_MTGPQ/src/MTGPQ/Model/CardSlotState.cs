/*
 * Lists card slot states, Idle, SelectingTarget and Casting, counting from zero.
 */
namespace MTGPQ.Model
{
  public enum CardSlotState
  {
    Idle,
    SelectingTarget,
    Casting,
  }
}
