/*
 * Lists profile progression kinds, with Regular at zero as the default.
 */
namespace MTGPQ.Data
{
  public enum ProfileProgresssionType
  {
    Regular,
    Migration,
    LevelUp
  }
}
