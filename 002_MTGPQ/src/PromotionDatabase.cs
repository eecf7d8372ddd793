/*
 * Loads every promotion entity from a serialized DB resource into two views: a list in load order
 * for filtered scans and a dictionary keyed by entity Id for direct lookup. Initialize must
 * complete before any query, since both collections stay empty until it runs. Lookups by Id return
 * null for a missing, empty or unknown id. The type and component queries each build a new list by
 * scanning all entities.
 */
using System.Collections.Generic;
using Lorrorio.Serialization.Export;
using MTGPQ;
using MTGPQ.Data;
using MTGPQ.Service;
using UnityEngine;

/// <summary>
/// Database for Promotions
/// </summary>
public class PromotionDatabase : MonoBehaviour, IPromotionDatabase
{
    private DB _db;
    /// <summary>
    /// Keyed by entity Id; it holds the same Entity objects as the list below.
    /// </summary>
    private readonly Dictionary<string, Entity> _entitiesMap = new Dictionary<string, Entity>();
    private readonly List<Entity> _entities = new List<Entity>();

    public bool Initialized { get; private set; }

    public IEnumerator<IServiceRequestStatus> Initialize()
    {
        _db = SerializationFrontEnd.Accept<DB>(ResourcePaths.Promotions);
        _db.Init(false, true);

        for (int i = 0; i < _db.Entities.Count; i++)
        {
            _entities.Add(_db.Entities[i]);
            // Dictionary.Add throws on a repeated Id, which ends Initialize before Initialized is
            // set to true.
            _entitiesMap.Add(_db.Entities[i].Id, _db.Entities[i]);
        }

        Initialized = true;
        yield return ServiceRequestStatus.Success;
    }

    public void Reset()
    {
    }

    #region IPromotionDatabase

    public Entity GetPromotionWithId(string id)
    {
        // Returning early here keeps a null key away from TryGetValue, which would throw on it.
        if (string.IsNullOrEmpty(id))
        {
            return null;
        }
        Entity entity;
        return _entitiesMap.TryGetValue(id, out entity) ? entity : null;
    }

    public List<Entity> GetPromotionsByType(PromotionType type)
    {
        List<Entity> promotions = new List<Entity>();
        
        for (int i = 0; i < _entities.Count; i++)
        {
            // PromotionData is read without a null check, so every loaded entity is expected to
            // carry that component.
            if (_entities[i].GetComponent<PromotionData>().PromotionType == type)
            {
                promotions.Add(_entities[i]);
            }
        }

        return promotions;
    }

    /// <summary>
    /// Keeps each entity whose GetComponent of T is non-null, preserving load order; a new list is
    /// returned each call.
    /// </summary>
    public List<Entity> GetPromotionsForData<T>() where T : IComponent
    {
        List<Entity> promotions = new List<Entity>();
        
        for (int i = 0; i < _entities.Count; i++)
        {
            if (_entities[i].GetComponent<T>() != null)
            {
                promotions.Add(_entities[i]);
            }
        }

        return promotions;
    }

    #endregion

}
