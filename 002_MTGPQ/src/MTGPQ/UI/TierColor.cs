/*
 * Maps a tier to a color by finding its position in the current tier list from the static database
 * and using that index into the serialized color list.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using MTGPQ.Data;

namespace MTGPQ.UI {
    [System.Serializable]
    public class TierColor {

        [SerializeField]
        private List<Color> _tiersColor;

        public Color GetTierColor(TierData tierData) {


            // If no tier id matches, the first color is returned.
            Color returnValue = _tiersColor[0];

            TiersData tiers = ApplicationContextProxy.StaticDatabaseLocator.Get<ITiersDatabase>().GetCurrentTiers().GetComponent<TiersData>();

            for (int i = 0; i < tiers.Tiers.Count; i++) {
                var tier = tiers.Tiers[i];

                // There is no break, so the last matching index wins, and the color list needs at
                // least as many entries as there are tiers, or the index throws.
                if (tier.Id == tierData.Id) {

                    returnValue = _tiersColor[i];
                }

            }

            return returnValue;
        }
    }
}
