/*
 * Lists kinds of planeswalker level bonus, with None at zero as the default value.
 */
namespace MTGPQ.Data
{
  public enum PlaneswalkerLevelBonusType
  {
    None,
    Hp,
    Creature,
    Spell,
    Support,
    White,
    Blue,
    Black,
    Red,
    Green,
    UnlockAbility,
    LevelAbility,
    Regenerate
  }
}
