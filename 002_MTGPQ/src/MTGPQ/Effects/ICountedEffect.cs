/*
 * Exposes a counter on an effect that can be read, raised and lowered.
 */
namespace MTGPQ.Effects
{
  public interface ICountedEffect
  {
    int GetCount();

    void AddCount();

    void RemoveCount();
  }
}
