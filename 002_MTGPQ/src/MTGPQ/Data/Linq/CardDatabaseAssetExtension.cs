/*
 * Flattens the component tables of a CardDatabaseAsset into one sequence and finds a component by
 * Id within it.
 */
using System.Collections.Generic;
using System.Linq;

namespace MTGPQ.Data.Linq
{
    public static class CardDatabaseAssetExtension
    {
        public static IComponent FindComponent(this CardDatabaseAsset thisObject, string id)
        {
            // Returns the first match in the order abilities, card arts, cards, evergreens, mana,
            // stats; no match gives null.
            return thisObject.GetAllComponents().FirstOrDefault(x => x.Id == id);
        }

        public static IEnumerable<IComponent> GetAllComponents(this CardDatabaseAsset thisObject)
        {
            var result = new List<IComponent>();

            // The empty list is only a typed starting point for the Concat chain, which is
            // evaluated lazily when enumerated.
            return result
                .Concat(thisObject.Abilities.Cast<IComponent>())
                .Concat(thisObject.CardArts.Cast<IComponent>())
                .Concat(thisObject.Cards.Cast<IComponent>())
                .Concat(thisObject.Evergreens.Cast<IComponent>())
                .Concat(thisObject.Mana.Cast<IComponent>())
                .Concat(thisObject.Stats.Cast<IComponent>());
        }
    }
}
