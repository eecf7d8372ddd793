/*
 * Binds the post-graveyard-entry trigger type to the inherited OnEnterGraveyardFromAnywhereTrigger
 * behaviour without changes.
 */
using UnityEngine;

using MTGPQ.Data;
using MTGPQ.Model;

namespace MTGPQ.Abilities
{
    [TriggerResolver(TriggerType.OnPostEnterGraveyardFromAnywhere)]
    public class OnPostEnterGraveyardFromAnywhere : OnEnterGraveyardFromAnywhereTrigger { }
}
