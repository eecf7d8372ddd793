/*
 * Turns a box's booster id list into BoosterProduct wrappers through the booster database and
 * gathers their cards. GetBoosters chooses the active list: the first rotation entry whose dates
 * cover the current network time, or else the default Boosters list. Ids the database cannot
 * resolve are skipped when enumerating and in the hide-flag count, but BoosterCount counts every
 * id. Callers check for BoxProductData first, because GetBoosters dereferences it without a check.
 */
using System.Collections.Generic;
using MTGPQ.Data;
using UnityEngine;

namespace MTGPQ.Model
{
    public class BoxProduct
    {
        /// <summary>
        /// Resolves booster ids into entities; a null result means the id is skipped.
        /// </summary>
        IBoosterDatabase _boosterDatabase = null;
        Entity _entity = null;

        public BoxProduct (IBoosterDatabase boosterDatabase, Entity entity)
        {
            _boosterDatabase = boosterDatabase;
            _entity = entity;
        }

        public int BoosterCount
        {
            get{ 
                var data = _entity.GetComponent<BoxProductData> ();
                if (data != null)
                {
                    // Counts raw ids in the active list, including ones the database cannot
                    // resolve.
                    return GetBoosters ().Count;
                }

                return 0;
            }
        }

        public int BoosterCountWithHideFlag
        {
            get{
                var data = _entity.GetComponent<BoxProductData> ();
                if (data != null)
                {
                    var boosters = GetBoosters ();
                    int count = 0;
                    // Example: three ids, one unresolved and one flagged HideBoosterInCount, gives
                    // a count of 1.
                    for( int i=0;i< boosters.Count;++i )
                    {
                        var boosterReference = boosters [i];
                        var boosterEntity = _boosterDatabase.GetBooster (boosterReference);
                        if (boosterEntity == null)
                            continue;
                        // A fresh wrapper is built per booster on every call, so nothing such as
                        // the IsLegacy cache carries over.
                        var boosterProduct = new BoosterProduct (boosterEntity);
                        if (boosterProduct.HideBoosterInCount == false)
                        {
                            ++count;
                        }
                    }
                    return count;
                }

                return 0;
            }
        }

        public IEnumerable<string> GetProbableCards ()
        {
            // Lazily concatenates each booster's cards in list order; a card found in several
            // boosters is yielded once per booster.
            foreach (var booster in GetBoosterProducts() )
            {
                var cards = booster.GetProbableCards ();
                foreach (var card in cards)
                {
                    yield return card;
                }
            }
        }

        public IEnumerable<CardWeightData> GetCardWeights ()
        {
            foreach (var booster in GetBoosterProducts() )
            {
                var cards = booster.GetCardWeights();
                foreach (var cardData in cards)
                {
                    yield return cardData;
                }
            }
        }

        /// <summary>
        /// Because of yield, the component check and rotation choice happen at enumeration time,
        /// and each enumeration builds new BoosterProduct objects.
        /// </summary>
        public IEnumerable<BoosterProduct> GetBoosterProducts ()
        {
            var data = _entity.GetComponent<BoxProductData> ();
            if (data != null)
            {
                var boosters = GetBoosters ();
                for( int i=0;i< boosters.Count;++i )
                {
                    var boosterReference = boosters [i];
                    var boosterEntity = _boosterDatabase.GetBooster (boosterReference);
                    if (boosterEntity == null)
                        continue;
                    var booster = new BoosterProduct (boosterEntity);
                    yield return booster;
                }
            }
        }

        private List<string> GetBoosters()
        {
            BoxProductData boxProductData = _entity.GetComponent<BoxProductData>();
            List<BoosterRotationData> rotationBoosters = boxProductData.RotationBoosters;
            if (rotationBoosters != null)
            {
                // The first rotation entry whose date range matches wins, so entry order decides
                // between overlapping ranges.
                for (int i = 0; i < rotationBoosters.Count; i++)
                {
                    if (NetworkTime.IsInDateRangeList(rotationBoosters[i].Dates))
                    {
                        return rotationBoosters[i].Boosters;
                    }
                }
            }

            // Used when there are no rotations or none is in range at the current time.
            return boxProductData.Boosters;
        }
    }
}
