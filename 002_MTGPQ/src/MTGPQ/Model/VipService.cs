/*
 * VipPlan and VipTier wrap a static-data entity and read their fields from its VipPlanData or
 * VipTierData component, fetched once in the constructor. VipPlan also combines reward bundles
 * from the rewards database. Instant and repeated rewards are merged by reward type and product id
 * into a total that is cached per instance. Repeated bundles are split into rewards shared by all
 * bundles and the rewards unique to each. It also finds the product entity that grants the plan.
 * VipTier keeps links to its neighbouring tiers, which the tier loading in Vip sets, and answers
 * permission and eligibility questions for a VIP type.
 */
using System;
using System.Collections.Generic;
using MTGPQ.Data;
using MTGPQ.Service;
using MTGPQ.Utilities;
using UnityEngine;

namespace MTGPQ.Model
{
    public class VipPlan
    {
        /// <summary>
        /// The entity is kept for its Id, which GetProductEntity matches against product rewards.
        /// </summary>
        Entity m_pEntity = null;
        VipPlanData m_pData = null;
        public VipPlan( Entity pEntity )//note: assume always valid ref
        {
            m_pEntity = pEntity;
            m_pData = pEntity.GetComponent<VipPlanData>();
        }

        public VIPType GetVipType()
        {
            return m_pData.Type;
        }
        public int GetDuration()
        {
            return m_pData.Duration;
        }
        public int GetExpirationWarning()
        {
            return m_pData.ExpirationWarning;
        }
        /// <summary>
        /// Vip.IsInRenewWaitPeriod compares this value against seconds elapsed since expiry.
        /// </summary>
        public int GetExpiredWaitRenew()
        {
            return m_pData.ExpiredWaitRenew;
        }
        public int GetRepeatedRewardInterval()
        {
            return m_pData.RepeatedRewardInterval;
        }
        /// <summary>
        /// Returns the component's list itself; Vip.InitVipPermissions reads it to build the merged
        /// per-tier lists.
        /// </summary>
        public List<VipPermissionData> GetPermissions()
        {
            return m_pData.Permissions;
        }

        /// <returns>returns total amount of rewards player will get instantly when activating VIP plan</returns>
        public List<RewardData> GetInstantRewardsData()
        {

            // Goes through AddRewardsToTotal, so entries with the same type and product merge, and
            // a null bundle yields an empty list.
            RewardsData pRewardsData = GameUtility.GetEntityRewardsData( m_pData.InstantRewardId );
            List<RewardData> lResult = new List<RewardData>();
            AddRewardsToTotal( pRewardsData, lResult );
            return lResult;
        }

        /// <summary>
        /// Assumes that VIP plan has one or more repeated rewards values.
        /// </summary>
        public void GetRepeatedRewardsData( out List<RewardData> lCommonRewards, out List<List<RewardData>> lUniqueRewards )
        {
            // First pass: the shared set starts as the first bundle's rewards and is then narrowed
            // to those that also appear in every later bundle. Second pass: one list per bundle,
            // in RepeatedRewardsId order, holding that bundle's rewards that are not shared.
            // Example: bundles {R1, R2} and {R1, R3} give shared {R1} and unique [[R2], [R3]].
            IRewardsDatabase pDB = ApplicationContextProxy.StaticDatabaseLocator.Get<IRewardsDatabase>();

            // With no repeated reward ids, both outputs stay as empty lists.
            lUniqueRewards = new List<List<RewardData>>();
            lCommonRewards = new List<RewardData>();
            bool bFirstRewards = true;
            foreach ( var rewardID in m_pData.RepeatedRewardsId )
            {
                Entity pRewardEntity = pDB.GetReward( rewardID );
                RewardsData pRewardsData = pRewardEntity.GetComponent<RewardsData>();
                if ( bFirstRewards )
                {
                    bFirstRewards = false;
                    // Copied so that the removals below never change the bundle's own list.
                    lCommonRewards = new List<RewardData>( pRewardsData.Rewards );
                }
                else
                {
                    // Walks backward so that RemoveAt does not shift entries that have not been
                    // visited yet.
                    for ( int i = lCommonRewards.Count - 1 ; i >= 0 ; i-- )
                    {
                        RewardData pRewardData = lCommonRewards[i];
                        int indexInRewards = FindMatchingReward( pRewardsData.Rewards, pRewardData );
                        if ( indexInRewards == -1 )
                        {
                            lCommonRewards.RemoveAt( i );
                        }
                    }
                }
            }

            foreach ( var rewardID in m_pData.RepeatedRewardsId )
            {
                Entity pRewardEntity = pDB.GetReward( rewardID );
                RewardsData pRewardsData = pRewardEntity.GetComponent<RewardsData>();

                List<RewardData> lNonCommonRewards = new List<RewardData>();
                foreach ( var rewardData in pRewardsData.Rewards )
                {
                    int indexInCommon = FindMatchingReward( lCommonRewards, rewardData );
                    if ( indexInCommon == -1 )
                    {
                        lNonCommonRewards.Add( rewardData );
                    }
                }
                lUniqueRewards.Add( lNonCommonRewards );
            }
        }

        /// <summary>
        /// A reward matches only when amount, reward type and product id are all equal; returns -1
        /// when nothing matches.
        /// </summary>
        private int FindMatchingReward( List<RewardData> lRewards, RewardData pRewardData )
        {
            return lRewards.FindIndex(
                ( RewardData obj ) =>
                {
                    return obj.Amount == pRewardData.Amount &&
                            obj.RewardType == pRewardData.RewardType &&
                            obj.ProductId == pRewardData.ProductId;
                } );
        }

        /// <summary>
        /// Filled once per VipPlan instance. Vip.Clear drops the cached plans, so reloading builds
        /// new instances with fresh totals.
        /// </summary>
        private List<RewardData> m_lCacheTotalRewards = null;
        /// <returns>Total rewards (Instant rewards + (Total duration/ repeat interval) = Number of times have to add repeated rewards = * repeated rewards value</returns>
        public List<RewardData> GetTotalRewards()
        {
            // The total is the instant bundle plus the repeated bundles taken in turn, once per
            // whole repeat interval in the duration, all merged by type and product.
            if ( m_lCacheTotalRewards == null )
            {
                List<RewardData> lResult = new List<RewardData>();

                //If vip_plan has 3 repeated rewards, then in database they are created in following order: Vip_Rewards_Plan1_Repeated_1/2/3
                //We refer to these rewards by index (starting from 0) in that repeated rewards array and repeate these vip_plan rewards accordingly.

                //Fetch rewards database.
                IRewardsDatabase database = ApplicationContextProxy.StaticDatabaseLocator.Get<IRewardsDatabase>();

                //* Merge instant rewards
                Entity pInstantRewardEntity = database.GetReward( m_pData.InstantRewardId );
                RewardsData pRewardsData = pInstantRewardEntity.GetComponent<RewardsData>();
                AddRewardsToTotal( pRewardsData, lResult );

                //Repeated rewards
                int iRepeatInterval = GetRepeatedRewardInterval();
                // Integer division drops the remainder: a duration of 30 and an interval of 7 give
                // 4 repeats. The interval must be non-zero.
                int iRepeatCount = GetDuration() / iRepeatInterval;

                int iLastRepeatRewardsArrayIndex = 0;//Start of array first

                for ( int i = 0 ; i < iRepeatCount ; i++ )
                {
                    // The repeated bundles are used in rotation: with 3 ids and 4 repeats the
                    // indexes are 0, 1, 2, 0. The index moves on only when the reward entity is
                    // found.
                    pInstantRewardEntity = database.GetReward( m_pData.RepeatedRewardsId[iLastRepeatRewardsArrayIndex] );

                    if ( pInstantRewardEntity != null )
                    {
                        pRewardsData = pInstantRewardEntity.GetComponent<RewardsData>();
                        AddRewardsToTotal( pRewardsData, lResult );

                        // Increase array index to next.
                        iLastRepeatRewardsArrayIndex = ++iLastRepeatRewardsArrayIndex % m_pData.RepeatedRewardsId.Count;
                    }
                }
                // Cached even when empty, so later calls skip every database lookup.
                m_lCacheTotalRewards = lResult;
            }

            return m_lCacheTotalRewards;
        }

        /// <summary>
        /// Rewards with the same type and product id share one entry. A non-zero amount is added to
        /// it, and an amount of 0 adds 1, so two zero-amount rewards for the same product add 2.
        /// </summary>
        private void AddRewardsToTotal( RewardsData pRewardsData, List<RewardData> lTarget )
        {
            if ( pRewardsData != null )
            {
                foreach ( var pReward in pRewardsData.Rewards )
                {
                    // Amount plays no part in this match, unlike FindMatchingReward, so bundles
                    // with different amounts for the same product still merge.
                    RewardData pFound = lTarget.Find(
                        ( RewardData obj ) =>
                        {
                            return (obj.RewardType == pReward.RewardType && obj.ProductId == pReward.ProductId);
                        } );
                    if ( pFound == null )
                    {
                        pFound = new RewardData();
                        pFound.RewardType = pReward.RewardType;
                        pFound.ProductId = pReward.ProductId;
                        lTarget.Add( pFound );
                    }

                    if ( pReward.Amount == 0 )
                    {
                        pFound.Amount++;
                    }
                    else
                    {
                        pFound.Amount += pReward.Amount;
                    }
                }
            }
        }

        /// <returns>Product entity that grants this vip plan</returns>
        public Entity GetProductEntity()
        {
            // Scans every product and returns the first product tagged "plan_product" whose
            // rewards include a VipPlan reward with ProductId equal to this plan entity's Id, or
            // null if there is none.
            Entity pProduct = null;

            IProductDatabase database = ApplicationContextProxy.StaticDatabaseLocator.Get<IProductDatabase>();

            string id = m_pEntity.Id;
            var products = database.GetProducts();

            foreach ( var entity in products )
            {
                //We have to search only for the VIP plan products because there can be a different VIP product for the same VIP plan (14 days for 1 week / 30 days for 1 month special promotion)
                if ( entity.Tags.Contains( "plan_product" ) )
                {
                    RewardsData pRewardData = entity.GetComponent<RewardsData>();
                    foreach ( var pReward in pRewardData.Rewards )
                    {
                        if ( pReward.RewardType == RewardType.VipPlan && pReward.ProductId == id )
                        {
                            pProduct = entity;
                            break;
                        }
                    }

                    // The inner break only leaves the reward loop, so this check stops the product
                    // scan once a match is found.
                    if ( pProduct != null )
                    {
                        break;
                    }
                }
            }

            return pProduct;
        }

    }

    /// <summary>
    /// Makes the debugger show each instance as "Tier N".
    /// </summary>
    [System.Diagnostics.DebuggerDisplay( "{DebuggerDisplay}" )]
    public class VipTier
    {
        Entity m_pEntity = null;
        VipTierData m_pData = null;

        /// <summary>
        /// Both neighbours are null until Vip.InitVipTier links the tiers, and they stay null at
        /// the lowest and highest tier.
        /// </summary>
        VipTier m_pNextTier = null;
        VipTier m_pPrevTier = null;

        public VipTier( Entity pEntity )//note: assume always valid ref
        {
            m_pEntity = pEntity;
            m_pData = pEntity.GetComponent<VipTierData>();
        }
        public void SetNextPrevTiers( VipTier pNext, VipTier pPrev )
        {
            m_pNextTier = pNext;
            m_pPrevTier = pPrev;
        }

        public int GetTier()
        {
            return m_pData.Tier;
        }

        /// <returns>true - if has vip_tier has permission to access the vip feature</returns>
        public bool HasPermission( VipPermissionType eType )
        {
            // Checks only this tier's own list, not the permissions of its plan.
            return GetPermissions().Exists( (VipPermissionData obj) => { return obj.Type == eType; } );
        }

        public List<VipPermissionData> GetPermissions()
        {
            return m_pData.Permissions;
        }
        /// <returns>in case there is at least 1 reward it should be left click for showing reward modal</returns>
        public List<RewardData> GetInstantRewards()
        {
            string id = m_pData.InstantRewardId;

            RewardsData pRewardData = GameUtility.GetEntityRewardsData( id );
            // Returns the bundle's own Rewards list when found, otherwise a new empty list.
            if ( pRewardData != null )
            {
                return pRewardData.Rewards;
            }
            return new List<RewardData>( 0 );
        }
        /// <param name="eVipType">VipType</param>
        /// <returns>true - VIP type is able to see this tier.</returns>
        public bool IsEligibleForVipType( VIPType eVipType )
        {
            // Vip.InitVipPermissions uses this to decide whether this tier's permissions are added
            // for a type.
            return m_pData.EligibleTypes.Contains( eVipType );
        }
        /// <returns>true - if exist AND vipType per next tier is set to true</returns>
        public bool HasNextTier( VIPType eVipType )
        {
            // False both at the highest tier and when the next tier is not eligible for the type.
            return (m_pNextTier != null && m_pNextTier.IsEligibleForVipType( eVipType ));
        }
        public string DebuggerDisplay
        {
            get
            {
                return string.Format( "Tier {0}", GetTier() );
            }
        }
    }
}
