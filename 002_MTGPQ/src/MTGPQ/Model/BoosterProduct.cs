/*
 * Wraps an entity and its BoosterProductData component, exposing the booster's settings and card
 * pool. The card lists keep only weight entries above zero. IsLegacy is worked out lazily on first
 * read. It looks up each probable card in the user profile's collection and checks whether that
 * card's set has the Legacy format, then caches the answer.
 */
using System.Collections.Generic;
using System.Linq;
using MTGPQ.Data;
using UnityEngine;

namespace MTGPQ.Model
{
    public class BoosterProduct
    {
        Entity _entity = null;
        BoosterProductData _data = null;
        /// <summary>
        /// Stays null until IsLegacy is first read, then holds the cached result, so later changes
        /// to the collection or card sets are not picked up by this instance.
        /// </summary>
        bool? _isLegacy = null;

        public BoosterProduct(Entity entity)
        {
            _entity = entity;
            // Most members read _data, so they rely on the entity carrying this component.
            _data = _entity.GetComponent<BoosterProductData> ();
        }

        public string Name
        {
            get{ return _entity.Name; }
        }

        public string StaticId
        {
            get{ return _entity.Id;}
        }

        public bool HideBoosterInCount
        {
            get{ return _data.HideBoosterInCount; } 
        }

        public bool IsLegacy
        {
            get{ 
                // The check walks the whole card pool against the collection, so it runs once per
                // instance and is reused afterwards.
                if ( _isLegacy == null )
                {
                    _isLegacy = CheckLegacyContent ();
                }
                return _isLegacy.Value;
            }
        }

        public MTGPQ.Data.BoosterProductData Data
        {
            get{ 
                return this._data;
            }
        }

        public IEnumerable<string> GetProbableCards ()
        {
            // Deferred LINQ, so the filter re-runs on each enumeration; a weight of zero or less
            // drops the card, so for weights 5, 0 and 2 only the first and third ids come back.
            return _data.Weights.Where( x=> x.Weight>0 ).Select( x => x.CardId ); 
        }

        public IEnumerable<CardWeightData> GetCardWeights ()
        {
            return _data.Weights.Where( x=> x.Weight>0 ); 
        }

        public int GetNbCards ()
        {
            return _data.NbCards;
        }

        public string GetCoverFolderName ()
        {
            return _data.Background;
        }

        private bool CheckLegacyContent()
        {
            Collection collection = ApplicationContextProxy.UserProfile.Collection;

            // Returns true at the first card whose set is Legacy, so the result is false for an
            // empty pool. Ids not found in the collection are skipped, and a card with no set logs
            // an error and counts as non-legacy.
            foreach( var id in GetProbableCards () )
            {
                var card = collection.GetCardByStaticId (id);
                if ( card != null )
                {
                    var cardSet = card.CardSet;
                    if ( cardSet == null )
                    {
                        Debug.LogError (card.Data.Title+": Does not have card set!");
                    }
                    else
                    {
                        if (cardSet.Format == FormatType.Legacy)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        public bool HideCardCount
        {
            get{
                return _data.HideCardCount;
            }
        }

        public bool HasNoDuplicatedCard ()
        {
            return _data.NoDuplicatedCard;
        }
    }
}
