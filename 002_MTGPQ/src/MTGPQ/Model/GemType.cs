/*
 * Lists gem types: None, Colorless, five colors, Planeswalker and Void.
 */
namespace MTGPQ.Model
{
  public enum GemType
  {
    None,
    Colorless,
    White,
    Blue,
    Black,
    Red,
    Green,
    Planeswalker,
    Void,
  }
}
