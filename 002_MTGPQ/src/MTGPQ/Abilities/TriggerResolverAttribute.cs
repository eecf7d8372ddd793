 /*
  * Attribute tagging a trigger class with the TriggerType it resolves, exposed read-only through
  * type.
  */
 using MTGPQ.Data;
using System;


namespace MTGPQ.Abilities {
  public class TriggerResolverAttribute : Attribute {
    private TriggerType _type;

    public TriggerResolverAttribute(TriggerType type) {
      this._type = type;
    }

    public TriggerType type { get { return _type; } }
  }
}
