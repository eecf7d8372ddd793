/*
 * Extends IEffect with an evergreen type, which is read by property and set by method.
 */
using MTGPQ.Data;

namespace MTGPQ.Effects
{
  public interface IEvergreenBase : IEffect
  {
    EvergreenType EvergreenType { get; }

    void SetEvergreenType(EvergreenType type);
  }
}
