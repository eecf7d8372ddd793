/*
 * Describes an effect tied to a source controller, card and action, with a duration, a lifetime
 * type, animation and creation flags, a removal routine and copying from another effect.
 */
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Model;
using System.Collections;

namespace MTGPQ.Effects
{
  public interface IEffect
  {
    PlayerController SourceController { get; set; }

    Card SourceCard { get; set; }

    DurationType DurationType { get; set; }

    int NumTurnsDuration { get; set; }

    object SourceAction { get; set; }

    bool ShownIconAnimation { get; set; }

    bool NewlyCreated { get; set; }

    bool IsBeingRemoved { get; }

    LifeTimeType GetLifeTimeType();

    void SetLifeTimeType(LifeTimeType eLifeTimeType);

    /// <summary>
    /// Returns an IEnumerator, so callers step through removal.
    /// </summary>
    IEnumerator OnRemove();

    void CopyEffect(IEffect other);
  }
}
