/*
 * Turns server VIP data into Plan objects and answers type, tier, time and permission questions
 * from whichever plan is active now. SetInfo rebuilds the plan list and picks the active plan and
 * the one that follows it. Every instance getter goes through GetActivePlan, which picks again
 * once the cached plan has lapsed and keeps the lapsed plan for the renew-grace check. The static
 * side lazily loads plans by type and tiers by number from the static database, links neighbouring
 * tiers, and then builds merged permission lists keyed by type and tier. That last step reads the
 * plan and tier dictionaries, so they fill first. Clear empties all three so the next access
 * reloads them.
 */
using MTGPQ.Data;
using MTGPQ.Service;
using System;
using System.Collections.Generic;
using UnityEngine;
namespace MTGPQ.Model {
    /// <summary>
    /// This is main VIP data. This is pure C# wrapper around <see cref="PlayerVipInfo"/>.
    /// This contains current VIPType / Tier information and the remaining duration etc. 
    /// This also hold static VIP plans / tiers data that holds static information about the VIPplans and tiers.
    /// </summary>
    public class Vip {

        /// <summary>
        /// VIP contains one or more plans (A player can get multiple plans). This is helper class to access those plans info.
        /// </summary>
        public class Plan {
            /// <summary>
            /// Raw server record for this plan; when it is null, GetVipType and GetTier fall back
            /// to VIPType.None and 0.
            /// </summary>
            public PlayerVipPlanInfo m_pInfo;
            /// <summary>
            /// Both dates are parsed once in SetInfo, so IsActive and the time getters reuse them
            /// without deserializing again.
            /// </summary>
            private DateTime m_stStartAt = default(DateTime);
            private DateTime m_stExpireAt = default(DateTime);
            public Plan( PlayerVipPlanInfo pInfo ) {
                SetInfo( pInfo );
            }
            /// <summary>
            /// A null record resets both dates to default(DateTime), and IsActive is then false
            /// because the current time can never be earlier than that expiry.
            /// </summary>
            public void SetInfo( PlayerVipPlanInfo pInfo ) {
                m_pInfo = pInfo;
                if ( m_pInfo != null ) {
                    m_stStartAt = NetworkSerializationUtilities.DeserializeDateValue( pInfo.Start_at );
                    m_stExpireAt = NetworkSerializationUtilities.DeserializeDateValue( pInfo.Expire_at );
                } else {
                    m_stStartAt = default( DateTime );
                    m_stExpireAt = default( DateTime );
                }
            }

            /// <summary>
            /// Both bounds are exclusive. For a plan running from 10:00 to 11:00, a check at
            /// exactly 10:00 or exactly 11:00 returns false.
            /// </summary>
            public bool IsActive() {
                bool bIsActive = false;
                DateTime currentTime = NetworkTime.UtcTime();
                if ( currentTime > GetStartAt() && currentTime < GetExpireAt() ) {
                    bIsActive = true;
                }
                return bIsActive;
            }
            public VIPType GetVipType() {
                if ( m_pInfo != null ) {
                    return m_pInfo.Type;
                }
                return VIPType.None;
            }
            public int GetTier() {
                if ( m_pInfo != null ) {
                    return m_pInfo.Tier;
                }
                return 0;
            }
            public DateTime GetStartAt() {
                return m_stStartAt;
            }
            public DateTime GetExpireAt() {
                return m_stExpireAt;
            }
            public bool IsAutoRenew() {
                return m_pInfo.IsAutoRenew;
            }

            /// <returns>Remaining time in seconds</returns>
            public float GetRemainingTime() {
                DateTime currentTime = NetworkTime.UtcTime();
                TimeSpan duration = GetExpireAt() - currentTime;
                // The result is clamped so that an expired plan reports 0. For example, an expiry
                // 90 seconds in the past gives -90, which is returned as 0.
                return Mathf.Max( 0, (float)(duration.TotalSeconds) );
            }

            /// <returns>remaining time until start in seconds</returns>
            public float GetTimeToStart() {
                DateTime currentTime = NetworkTime.UtcTime();
                TimeSpan duration = GetStartAt() - currentTime;

                // A plan that has already started gives a negative span, which is clamped to 0, so
                // 0 means either "starting now" or "already started".
                return Mathf.Max( 0, (float)(duration.TotalSeconds) );
            }
        }

        //SERVER DATA
        private readonly List<Plan> m_lPlans = new List<Plan>();
        /// <summary>
        /// Kept only so that _GetInfo can hand it back; the per-plan data lives in the Plan
        /// objects.
        /// </summary>
        private PlayerVipInfo m_pInfo;
        /// <summary>
        /// Cached choice, set by UpdateActivePlan in SetInfo and picked again lazily by
        /// GetActivePlan once it stops being active.
        /// </summary>
        private Plan m_pActivePlan = null;
        /// <summary>
        /// Only set while some plan is active; it stays null when nothing is active, even if future
        /// plans exist.
        /// </summary>
        private Plan m_pNextPlan = null;
        /// <summary>
        /// Set only when GetActivePlan finds the cached plan has lapsed, and SetInfo does not clear
        /// it. IsInRenewWaitPeriod falls back to it when no plan is active.
        /// </summary>
        private Plan m_pPreviousActivePlan = null;
        //STATIC DATA
        static Dictionary<VIPType, VipPlan> m_dVipPlans = null;
        /// <summary>
        /// Keyed by tier number; InitVipTier fills it and links each tier to its neighbours.
        /// </summary>
        static Dictionary<int, VipTier> m_dVipTiers = null;
        /// <summary>
        /// Keyed by strings built by GetDicKey, for example "&lt;TypeName&gt;_2". Each value holds
        /// the plan permissions plus, when the tier is eligible, that tier's own permissions.
        /// </summary>
        static Dictionary<string, List<VipPermissionData>> m_dVipPermissions = null;

        public Vip( PlayerVipInfo pInfo ) {
            SetInfo( pInfo );
        }

        /// <summary>
        /// Each call throws away the previous Plan objects. A null info or a null plan list leaves
        /// the list empty and no active plan.
        /// </summary>
        public void SetInfo( PlayerVipInfo pInfo ) {
            this.m_pInfo = pInfo;

            this.m_lPlans.Clear();
            if ( pInfo != null && pInfo.VipPlans != null ) {
                foreach ( var plan in pInfo.VipPlans ) {
                    this.m_lPlans.Add( new Plan( plan ) );
                }
            }
            // This has to run after the list is rebuilt; otherwise the cached active and next
            // plans would point at Plan objects from the old data.
            UpdateActivePlan();
        }

        /// <summary>This will sort all plans and determine which active plan is and which is the next upcoming plan.</summary>
        private void UpdateActivePlan() {
            // Both are reset first so that, when no plan is active, neither one keeps a plan from
            // an earlier pass.
            m_pActivePlan = null;
            m_pNextPlan = null;
            // When plans overlap, the first active one in server list order wins.
            foreach ( var plan in m_lPlans ) {
                if ( plan.IsActive() ) {
                    m_pActivePlan = plan;
                    break;
                }
            }
            if ( m_pActivePlan != null ) {
                TimeSpan? offset = null;
                foreach ( var plan in m_lPlans ) {
                    // Only plans that start at or after the active plan's expiry count, so
                    // overlapping plans are never chosen as next.
                    if ( plan != m_pActivePlan && plan.GetStartAt() >= m_pActivePlan.GetExpireAt() ) {
                        //find shortest time plan to latch on
                        bool bIsShortest = false;

                        // Example: the active plan expires at 10:00 and candidates start at 12:00
                        // and 10:00, giving offsets of 2h and 0. The 10:00 plan becomes next.
                        // Because the comparison is strict, a tie keeps the earlier plan in the
                        // list.
                        TimeSpan offsetTemp = plan.GetStartAt() - m_pActivePlan.GetExpireAt();
                        if ( offset == null || offsetTemp < offset ) {
                            bIsShortest = true;
                            offset = offsetTemp;
                        }
                        if ( bIsShortest == true ) {
                            m_pNextPlan = plan;
                        }


                    }
                }
            }
        }
        /// <summary>
        /// While no plan is active, every call runs UpdateActivePlan again over the whole list.
        /// When a cached plan has lapsed, it is stored as the previous plan before a new one is
        /// chosen.
        /// </summary>
        private Plan GetActivePlan() {
            if ( m_pActivePlan == null || m_pActivePlan.IsActive() == false ) {
                if ( m_pActivePlan != null ) {
                    Debug.Log( "UpdateActivePlan due to expire." );
                    m_pPreviousActivePlan = m_pActivePlan;
                }
                UpdateActivePlan();
            }
            return m_pActivePlan;
        }

        private Plan GetNextPlan() {
            return m_pNextPlan;
        }

        /// <summary>
        /// Returns true only when an active plan exists and its type is not VIPType.None.
        /// </summary>
        public bool IsActive() {
            bool bIsActive = false;
            if ( GetActivePlan() != null && GetActivePlan().GetVipType() != VIPType.None ) {
                bIsActive = GetActivePlan().IsActive();
            }
            return bIsActive;
        }

        /// <summary>
        /// Returns active vip plan or the next vip plan
        /// </summary>
        /// <param name="eVipType">Vip type to compare</param>
        /// <returns>Returns active or future plan, null if there is no active or future plan</returns>
        public Plan GetActiveOrFuturePlan( VIPType eVipType ) {
            Plan pFuturePlan = null;
            var currentTime = NetworkTime.UtcTime();
            // Returns the first plan in list order with the matching type that has not yet
            // expired. That can be a future plan even when a plan of the same type that appears
            // later in the list is active now.
            foreach ( var plan in m_lPlans ) {
                // Ignore not matching vip type
                if ( plan.GetVipType() != eVipType )
                    continue;

                // Ignore if its not an active plan or future plan
                if ( plan.GetExpireAt() <= currentTime )
                    continue;

                pFuturePlan = plan;
                break;
            }

            return pFuturePlan;
        }
        /// <summary>
        /// Like the getters below, this falls back to a neutral value (None, 0, default date, 0
        /// seconds, false) when no plan is active.
        /// </summary>
        public VIPType GetVipType() {
            if ( GetActivePlan() != null ) {
                return GetActivePlan().GetVipType();
            }
            return VIPType.None;
        }
        public int GetTier() {
            if ( GetActivePlan() != null ) {
                return GetActivePlan().GetTier();
            }
            return 0;
        }

        public DateTime GetStartAt() {
            if ( GetActivePlan() != null ) {
                return GetActivePlan().GetStartAt();
            }
            return default( DateTime );
        }
        public DateTime GetExpireAt() {
            if ( GetActivePlan() != null ) {
                return GetActivePlan().GetExpireAt();
            }
            return default( DateTime );
        }
        /// <returns>Time in seconds</returns>
        public float GetRemainingTime() {
            if ( GetActivePlan() != null ) {
                return GetActivePlan().GetRemainingTime();
            }
            return 0.0f;
        }
        public bool IsAutoRenew() {
            if ( GetActivePlan() != null ) {
                return GetActivePlan().IsAutoRenew();
            }
            return false;
        }
        /// <summary>
        /// Returns true only after a plan has expired and while it is still inside its plan's
        /// ExpiredWaitRenew window, measured in seconds. Example: a window of 3600 and an expiry
        /// 600 seconds ago give an offset of 600, so the result is true.
        /// </summary>
        public bool IsInRenewWaitPeriod() {
            bool bResult = false;

            DateTime currentTime = NetworkTime.UtcTime();
            // An active plan has not expired yet, so its offset is negative and the result is
            // false. In practice only the previous lapsed plan can make this true.
            Plan pPlan = GetActivePlan() != null ? GetActivePlan() : m_pPreviousActivePlan;
            DateTime expireAt = pPlan != null ? pPlan.GetExpireAt() : default( DateTime );
            VipPlan pVipPlan = GetVipPlan( pPlan != null ? pPlan.GetVipType() : VIPType.None );
            TimeSpan offset = currentTime - expireAt;
            // Checking Ticks > 0 excludes both a plan that has not expired and the case with no
            // plan at all, where expireAt is default(DateTime) and the VipPlan lookup uses
            // VIPType.None.
            if ( offset.Ticks > 0 && pVipPlan != null && offset.TotalSeconds < pVipPlan.GetExpiredWaitRenew() ) {
                bResult = true;
            }

            return bResult;
        }
        /// <summary>
        /// Is user own higher-lvl than this type from the start ?
        /// </summary>
        /// <param name="eType">VipType</param>
        /// <returns>true - Player has this type or greater</returns>
        public bool HasType( VIPType eType ) {
            // Compares the underlying enum values, so the result depends on the order VIPType
            // declares; with no active plan the left side is VIPType.None.
            return (GetVipType() >= eType);
        }

        /// <summary>
        /// Does the user own this tier or higher?
        /// </summary>
        /// <param name="iTier">Vip Tier</param>
        /// <returns>true - Player has this tier or greater</returns>
        public bool HasTier( int iTier ) {
            // With no active plan the tier is 0, so HasTier(0) is true and HasTier(1) is false.
            return GetTier() >= iTier;
        }
        /// <summary>
        /// Return the VIP Type plan that in use.
        /// </summary>
        public VipPlan GetVipPlan() {
            return GetVipPlan( GetVipType() );
        }

        /// <param name="ePermissionType">Vip Permission type</param>
        /// <returns>CAUTION: Slow function. use it only once</returns>
        public bool HasPermission( VipPermissionType ePermissionType ) {
            // The first call also triggers loading of all three static dictionaries through
            // GetPermissions.
            return GetPermissions().Exists( (VipPermissionData obj) => { return obj.Type == ePermissionType; } );
        }

        /// <returns>All available permissions at current (Type + Tier) combination</returns>
        public List<VipPermissionData> GetPermissions() {
            // Tier 0 never gets a key in the permission dictionary, so a player at tier 0 gets a
            // fresh empty list.
            return GetPermissions( GetVipType(), GetTier() );
        }

        /// <summary>
        /// Converts type to segment name. This method should be next to segment name for clarity.
        /// </summary>
        /// <param name="eType">Vip Type</param>
        /// <returns>Segment Name</returns>
        public static string GetSegmentType( VIPType eType ) {
            // Upper-cases the enum member name after the "VIP_" prefix.
            return string.Format( "VIP_{0}", eType.ToString().ToUpper() );
        }
        /// <summary>
        /// Converts tier to segment name. This method should be next to segment name for clarity.
        /// </summary>
        /// <param name="iTier">Vip Tier</param>
        /// <returns>Segment Name</returns>
        public static string GetSegmentTier( int iTier ) {
            // Example: tier 3 gives "VIP_3".
            return string.Format( "VIP_{0}", iTier );
        }
        /// <summary>
        /// Direct access to server data. It SHOULD NOT!!! be use outside of VipService. 
        /// </summary>
        public PlayerVipInfo _GetInfo() {
            return m_pInfo;
        }
        /// <summary>
        /// The permission lists are built from the plan and tier dictionaries, so all three are
        /// reset together and reload on the next static access.
        /// </summary>
        public static void Clear() {
            m_dVipPlans = null;
            m_dVipTiers = null;
            m_dVipPermissions = null;
        }


        /*** STATIC DATA MANIPULATION ***/
        /// <param name="eType">VIPType</param>
        /// <param name="iTier">Tier level</param>
        /// <returns>Combined key</returns>
        static private string GetDicKey( VIPType eType, int iTier ) {
            // An enum formats as its member name, so the same type and tier always give the same
            // key in both InitVipPermissions and GetPermissions.
            return String.Format( "{0}_{1}", eType, iTier );//convert value to string
        }
        /// <summary>
        /// Entities without a VipPlanData component are skipped. If two entities share a Type, the
        /// later one overwrites the earlier.
        /// </summary>
        static private void InitVipPlanData() {
            IVipDatabase database = ApplicationContextProxy.StaticDatabaseLocator.Get<IVipDatabase>();

            // The database is fetched on every call, but the dictionary is built only once until
            // Clear resets it to null.
            if ( m_dVipPlans == null ) {
                m_dVipPlans = new Dictionary<VIPType, VipPlan>();

                List<Entity> lEntities = database.GetVipPlans();
                foreach ( var entity in lEntities ) {
                    VipPlanData pData = entity.GetComponent<VipPlanData>();
                    if ( pData != null ) {
                        m_dVipPlans[pData.Type] = new VipPlan( entity );
                    }
                }
            }
        }
        /// <summary>
        /// Entities without VipTierData are skipped, and a duplicate tier number is overwritten by
        /// the later entity.
        /// </summary>
        static private void InitVipTier() {
            IVipDatabase database = ApplicationContextProxy.StaticDatabaseLocator.Get<IVipDatabase>();

            if ( m_dVipTiers == null ) {
                // The field is assigned before filling, so the GetVipTier calls in the linking
                // loop below reuse this dictionary instead of re-entering the load.
                m_dVipTiers = new Dictionary<int, VipTier>();

                List<Entity> lEntities = database.GetVipTiers();
                foreach ( var entity in lEntities ) {
                    VipTierData pData = entity.GetComponent<VipTierData>();
                    if ( pData != null ) {
                        m_dVipTiers[pData.Tier] = new VipTier( entity );
                    }
                }

                //!ASSUMPTION: Tier 0 MUST exist from data included in the apk.
                for ( int i = 0, cnt = m_dVipTiers.Count; i <= cnt; i++ ) {
                    // The loop runs from 0 through Count inclusive, so tiers numbered 0..Count-1
                    // or 1..Count are all linked. Example: tiers 0, 1 and 2 give i = 0..3, and i =
                    // 3 is skipped as missing. The lowest tier gets a null previous tier and the
                    // highest a null next tier.
                    var pCurrent = GetVipTier( i );
                    if ( pCurrent != null ) {
                        var pNext = GetVipTier( i + 1 );
                        var pPrev = GetVipTier( i - 1 );
                        pCurrent.SetNextPrevTiers( pNext, pPrev );
                    }
                }
            }
        }
        /// <summary>
        /// For each VIPType that has a plan and each tier number from 1 to the tier count that
        /// exists, this stores the plan permissions followed by the tier permissions when the tier
        /// is eligible for that type.
        /// </summary>
        static private void InitVipPermissions() {
            if ( m_dVipPermissions == null ) {
                // Assigned before filling, so a missing key found later means no plan or no tier
                // exists for that combination, not a pending load.
                m_dVipPermissions = new Dictionary<string, List<VipPermissionData>>();

                VIPType[] vipTypes = (VIPType[])Enum.GetValues( typeof( VIPType ) );
                int iCntTiers = GetVipTierCount();
                foreach ( var eVipType in vipTypes ) {

                    var pPlan = GetVipPlan( eVipType );

                    if ( pPlan == null ) {
                        continue;
                    }

                    // Starts at 1, so tier 0 never gets a permission entry.
                    for ( int i = 1 ; i <= iCntTiers ; i++ ) {
                        // A fresh set for each tier, so duplicates are removed only within one
                        // key's list.
                        HashSet<VipPermissionType> types = new HashSet<VipPermissionType>();
                        var pTier = GetVipTier( i );
                        if ( pTier != null ) {
                            string key = GetDicKey( eVipType, i );
                            var lVipPermission = new List<VipPermissionData>();

                            foreach ( var permission in pPlan.GetPermissions() ) {
                                // HashSet.Add returns false for a permission type already present.
                                // When plan and tier share a type, the plan entry is kept and the
                                // tier entry is dropped; repeats inside the plan's own list
                                // collapse the same way.
                                if ( types.Add( permission.Type ) ) {
                                    lVipPermission.Add( permission );
                                }
                            }

                            if ( pTier.IsEligibleForVipType( eVipType ) ) {
                                foreach ( var permission in pTier.GetPermissions() ) {
                                    if ( types.Add( permission.Type ) ) {
                                        lVipPermission.Add( permission );
                                    }
                                }
                            }

                            // Keys exist only for tiers that have data, so a tier number with no
                            // data has no entry and GetPermissions falls back to an empty list.
                            m_dVipPermissions[key] = lVipPermission;
                        }
                    }
                }
            }
        }


        //DICTIONARY
        static private Dictionary<VIPType, VipPlan> GetVipDataDic() {
            // Each accessor runs its lazy loader first, so callers never see a null dictionary
            // unless the load itself fails.
            InitVipPlanData();
            return m_dVipPlans;
        }
        static private Dictionary<int, VipTier> GetVipTierDic() {
            InitVipTier();
            return m_dVipTiers;
        }
        static private Dictionary<string, List<VipPermissionData>> GetVipPermissionDic() {
            InitVipPermissions();
            return m_dVipPermissions;
        }
        /// <summary>
        /// Returns null for any type that has no plan data.
        /// </summary>
        static public VipPlan GetVipPlan( VIPType eType ) {
            VipPlan data = null;
            GetVipDataDic().TryGetValue( eType, out data );
            return data;
        }
        static public int GetVipTierCount() {
            return GetVipTierDic().Count;
        }
        static public VipTier GetVipTier( int iTier ) {
            VipTier data = null;
            GetVipTierDic().TryGetValue( iTier, out data );
            return data;
        }
        /// <summary>
        /// A missing key gives a new empty list that is not stored. A found key returns the cached
        /// list itself, so a caller that changes it changes the cache.
        /// </summary>
        static public List<VipPermissionData> GetPermissions( VIPType eType, int iTier ) {
            string key = GetDicKey( eType, iTier );
            List<VipPermissionData> lPermission = null;

            if ( GetVipPermissionDic().TryGetValue( key, out lPermission ) == false ) {
                lPermission = new List<VipPermissionData>();
            }
            return lPermission;
        }
        static private List<VipPermissionData> GetPermissionDiff( VIPType eTypeStart, VIPType eTypeEnd, int iTierStart, int iTierEnd ) {
            List<VipPermissionData> lResultPermission = new List<VipPermissionData>();
            // Identical type and tier on both sides short-circuit to an empty list.
            if ( eTypeStart == eTypeEnd && iTierStart == iTierEnd ) {
                return lResultPermission;
            }

            // These only log; the difference is still computed in the same way.
            if ( eTypeStart > eTypeEnd ) {
                Debug.LogWarning( String.Format( "Starting Type is higher than Ending!" ) );
            }
            if ( iTierStart > iTierEnd ) {
                Debug.LogWarning( String.Format( "Starting Tier is higher than Ending!" ) );
            }
            List<VipPermissionData> lPermissionStart = GetPermissions( eTypeStart, iTierStart );
            List<VipPermissionData> lPermissionEnd = GetPermissions( eTypeEnd, iTierEnd );
            foreach ( var pPermissionEnd in lPermissionEnd ) {

                bool bIsNecessary = false;
                // Matches on permission type and identical localization variables, so a permission
                // whose variables differ between the two sides counts as added.
                if ( HasPermission( lPermissionStart, pPermissionEnd ) == true ) {
                    bIsNecessary = false;
                } else {
                    bIsNecessary = true;
                }

                if ( bIsNecessary == true ) {
                    lResultPermission.Add( pPermissionEnd );
                }
            }
            return lResultPermission;
        }
        /// <summary>
        /// Two permissions are equal only when the Type matches, the LocalizationVariables counts
        /// match and every element matches position by position using !=.
        /// </summary>
        static private bool HasPermission( List<VipPermissionData> lPermissionStart, VipPermissionData pPermission ) {

            if ( lPermissionStart.Exists(
                ( VipPermissionData pTarget ) => {
                    bool bResult = false;
                    if ( pTarget.Type == pPermission.Type && pTarget.LocalizationVariables.Count == pPermission.LocalizationVariables.Count ) {
                        bResult = true;
                        for ( int i = 0, cnt = pTarget.LocalizationVariables.Count ; i < cnt ; i++ ) {
                            if ( pTarget.LocalizationVariables[i] != pPermission.LocalizationVariables[i] ) {
                                bResult = false;
                                break;
                            }
                        }
                    }

                    return bResult;
                } ) ) {

                return true;
            }
            return false;
        }

        /// <summary>
        /// Get added permissions (descending order)
        /// </summary>
        /// <param name="iTierStart">start tier</param>
        /// <param name="iTierEnd">end tier</param>
        static public List<VipPermissionData> GetPermissionDiff( VIPType eType, int iTierStart, int iTierEnd ) {
            // Same type, two tiers: compares the merged plan-plus-tier lists.
            return GetPermissionDiff( eType, eType, iTierStart, iTierEnd );
        }
        /// <summary>
        /// Get added permissions (descending order)
        /// </summary>
        /// <param name="iTier">iTier</param>
        static public List<VipPermissionData> GetPermissionDiff( VIPType eTypeStart, VIPType eTypeEnd, int iTier ) {
            // Same tier, two types: compares the merged lists of each type at that tier.
            return GetPermissionDiff( eTypeStart, eTypeEnd, iTier, iTier );
        }
        /// <summary>
        /// Get added permissions (descending order)
        /// </summary>
        /// <param name="iTier">iTier</param>
        static public List<VipPermissionData> GetPermissionDiff( int iTier ) {
            // Compares a tier with the tier below it; for tier 1 that is tier 0.
            return GetPermissionDiff( iTier - 1, iTier );
        }
        /// <summary>
        /// Get added permissions (descending order)
        /// </summary>
        /// <param name="iTierStart">start tier</param>
        /// <param name="iTierEnd">end tier</param>
        static public List<VipPermissionData> GetPermissionDiff( int iTierStart, int iTierEnd ) {
            // Unlike the type-and-tier overload, this compares only the raw tier permission lists,
            // without plan permissions or eligibility.
            VipTier pParam1 = GetVipTier( iTierStart );
            VipTier pParam2 = GetVipTier( iTierEnd );
            List<VipPermissionData> lResultPermission = new List<VipPermissionData>();
            List<VipPermissionData> lPermissionStartSafe = new List<VipPermissionData>();
            // A missing start tier is treated as having no permissions, so every permission of the
            // end tier counts as added.
            if ( pParam1 != null ) {
                lPermissionStartSafe = pParam1.GetPermissions();
            }
            foreach ( var pPermissionEnd in pParam2.GetPermissions() ) {
                if ( HasPermission( lPermissionStartSafe, pPermissionEnd ) == true ) {
                    continue;
                }
                lResultPermission.Add( pPermissionEnd );
            }
            return lResultPermission;
        }

        /// <returns>contains rewards</returns>
        static public List<RewardData> GetTotalRewards( VIPType eType ) {
            // Goes through the plan's own cached total.
            VipPlan plan = GetVipPlan( eType );
            return plan.GetTotalRewards();
        }

        /// <param name="ePermissionType">Vip Permission type</param>
        /// <returns>Returns lowest tier which has given permission</returns>
        static public int GetPermissionAvailable( VipPermissionType ePermissionType ) {
            // Returns -1 when no tier has the permission.
            int iTier = -1;
            int iTierMax = GetVipTierCount();
            // Scans upward from tier 1 and stops at the first tier whose own permissions include
            // the type. Tier 0 and plan-level permissions are not considered.
            for ( int i = 1 ; i <= iTierMax ; ++i ) {
                VipTier pTier = GetVipTier( i );
                if ( pTier != null && pTier.HasPermission( ePermissionType ) == true ) {
                    iTier = i;
                    break;
                }
            }
            return iTier;
        }
    }
}
