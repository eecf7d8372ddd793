/*
 * Returns a target's value for a variable count type, optionally from base stats.
 */
using MTGPQ.Data;
using MTGPQ.Model;

namespace MTGPQ.Selectors
{
  public interface ISortableTarget
  {
    int GetVariableValue(VariableCountType eVariableCountType, bool bUseBaseStats);
  }
}
