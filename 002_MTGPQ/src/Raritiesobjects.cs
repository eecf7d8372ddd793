/*
 * Serializable holder for one value per rarity, read and written through an indexer keyed by
 * Rarity. ToggleRarityObjects closes the generic type over ToggleObject so there is a concrete
 * type to serialize.
 */
using UnityEngine;
using MTGPQ.Data;

[System.Serializable]
public abstract class BaseRaritiesObjects<T>
{
    public T Common;
    public T Uncommon;
    public T Rare;
    public T Mythic;
    public T Masterpiece;

    /// <summary>
    /// Builds a new array on each call, from Common to Masterpiece; assigning into it leaves the
    /// fields unchanged.
    /// </summary>
    public T[] All
    {
        get
        {
            return new T[]
            {
                Common, Uncommon, Rare, Mythic, Masterpiece
            };
        }
    }

    /// <summary>
    /// A Rarity outside the five handled values throws NotImplementedException on both get and set.
    /// </summary>
    public T this[MTGPQ.Data.Rarity rarity]
    {
        get
        {
            switch (rarity)
            {
                case MTGPQ.Data.Rarity.Common:
                    return Common;
                case MTGPQ.Data.Rarity.Uncommon:
                    return Uncommon;
                case MTGPQ.Data.Rarity.Rare:
                    return Rare;
                case MTGPQ.Data.Rarity.Mythic:
                    return Mythic;
                case MTGPQ.Data.Rarity.Masterpiece:
                    return Masterpiece;
                default:
                    throw new System.NotImplementedException();
            }
        }
        set
        {
            switch (rarity)
            {
                case MTGPQ.Data.Rarity.Common:
                    Common = value;
                    break;
                case MTGPQ.Data.Rarity.Uncommon:
                    Uncommon = value;
                    break;
                case MTGPQ.Data.Rarity.Rare:
                    Rare = value;
                    break;
                case MTGPQ.Data.Rarity.Mythic:
                    Mythic = value;
                    break;
                case MTGPQ.Data.Rarity.Masterpiece:
                    Masterpiece = value;
                    break;
                default:
                    throw new System.NotImplementedException();
            }
        }
    }

}

[System.Serializable]
public class ToggleRarityObjects : BaseRaritiesObjects<ToggleObject>
{
}
