/*
 * Fetches the promotion database from the locator. Initialized is true only when the locator
 * returned a non-null database.
 */
using UnityEngine;

using MTGPQ.Utilities;

public class PromotionsManager : MonoBehaviour
{
    private MTGPQ.Data.IPromotionDatabase _database;

    public bool Initialized { get; private set; }

    public void Initialize(MTGPQ.Data.StaticDatabaseLocator locator)
    {
        _database = locator.Get<MTGPQ.Data.IPromotionDatabase>();
		Initialized = _database != null;
    }
}
