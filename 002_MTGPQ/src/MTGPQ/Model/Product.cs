using System.Collections.Generic;
using Lorrorio.Localization;
using MTGPQ.Data;
using MTGPQ.Service;
using UnityEngine;

namespace MTGPQ.Model
{
    // A product of the store: a product entity of the static data with its store, IAP cost and rewards components.
    // The game data of this version carries no in-game currency cost for a product (the server charges it):
    // a product is paid through its app store SKU, and its soft, hard and elite prices read 0.
    public class Product
    {
        private readonly IIAPDatabase _iapDatabase;
        private readonly IBoxDatabase _boxDatabase;
        private readonly IBoosterDatabase _boosterDatabase;
        private readonly Entity _entity;
        private readonly ProductStoreData _storeData;
        private readonly ProductIAPCostData _iapCostData;
        private readonly RewardsData _rewardsData;

        public Product(IIAPDatabase iapDatabase, IBoxDatabase boxDatabase, IBoosterDatabase boosterDatabase, Entity entity)
        {
            _iapDatabase = iapDatabase;
            _boxDatabase = boxDatabase;
            _boosterDatabase = boosterDatabase;
            _entity = entity;
            _storeData = entity.GetComponent<ProductStoreData>();
            _iapCostData = entity.GetComponent<ProductIAPCostData>();
            _rewardsData = entity.GetComponent<RewardsData>();
        }

        public string Id
        {
            get { return _entity.Id; }
        }

        public string Name
        {
            get { return _entity.Name; }
        }

        public string LocalizedName
        {
            get { return _storeData != null ? Localization.GetString(_storeData.NameLocKey) : _entity.Name; }
        }

        public string Sku
        {
            get { return _iapCostData != null ? _iapCostData.Sku : null; }
        }

        public bool IsIAP
        {
            get { return !string.IsNullOrEmpty(Sku); }
        }

        public double RevenuePrice
        {
            get { return _iapCostData != null ? _iapCostData.Revenue : 0; }
        }

        public int SoftCurrencyPrice
        {
            get { return 0; }
        }

        public int HardCurrencyPrice
        {
            get { return 0; }
        }

        public int EliteCurrencyPrice
        {
            get { return 0; }
        }

        public string FormattedPrice
        {
            get { return IsIAP ? _iapDatabase.GetFormattedPrice(Sku) : string.Empty; }
        }

        public int SoftCurrencyReward
        {
            get { return GetRewardAmount(RewardType.CurrencySoft); }
        }

        public int HardCurrencyReward
        {
            get { return GetRewardAmount(RewardType.CurrencyHard); }
        }

        public int EliteCurrencyReward
        {
            get { return GetRewardAmount(RewardType.CurrencyElite); }
        }

        public int BasicCurrencyReward
        {
            get { return GetRewardAmount(RewardType.CurrencyBasic); }
        }

        public int XpReward
        {
            get { return GetRewardAmount(RewardType.Xp); }
        }

        // The planeswalkers it grants
        public List<string> PlaneswalkerIds
        {
            get { return GetRewards().FindAll(r => r.RewardType == RewardType.Planeswalker).ConvertAll(r => r.ProductId); }
        }

        // The cards it grants, each once
        public List<string> GetUniqueCards()
        {
            return GetRewards().FindAll(r => r.RewardType == RewardType.UniqueCard).ConvertAll(r => r.ProductId);
        }

        // The boxes of boosters it grants
        public int GetBoosterQuantity()
        {
            int quantity = 0;
            foreach (RewardData reward in GetRewards())
            {
                if (reward.RewardType == RewardType.BoxProduct)
                {
                    quantity += reward.Amount;
                }
            }
            return quantity;
        }

        // The name analytics know it by
        public string MixpanelTracker
        {
            get { return _entity.Id; }
        }

        // It grants a deck
        public bool IsDeck
        {
            get { return HaveRewardType(RewardType.Deck); }
        }

        // A special (custom) pack shows its special title
        public bool IsSpecialPack
        {
            get { return _storeData != null && !string.IsNullOrEmpty(_storeData.SpecialTitle); }
        }

        // The game data of this version marks no product on sale
        public bool IsSale
        {
            get { return false; }
        }

        public string Description
        {
            get { return _storeData != null ? _storeData.Description : string.Empty; }
        }

        public string Caption
        {
            get { return _storeData != null ? _storeData.Caption : string.Empty; }
        }

        public string ProductBanner
        {
            get { return _storeData != null ? _storeData.ProductBanner : string.Empty; }
        }

        // The color its texts are shown in: the store data of this version gives none
        public Color Color
        {
            get { return Color.white; }
        }

        // The values its localized description is formatted with: the store data of this version gives none
        public List<string> LocalizedParams
        {
            get { return new List<string>(); }
        }

        public ProductVaultType VaultType
        {
            get { return _storeData != null ? _storeData.VaultType : ProductVaultType.None; }
        }

        // A product the store shows: it has its store data
        public List<DateRange> Dates
        {
            get { return _storeData != null ? _storeData.Dates : null; }
        }

        public List<SegmentData> VisibleSegments
        {
            get { return _storeData != null ? _storeData.VisibleSegments : null; }
        }

        public bool Enabled
        {
            get { return _storeData != null; }
        }

        // The player may buy it: the player's restrictions don't list its SKU
        public bool IsAccessible()
        {
            if (!IsIAP)
            {
                return true;
            }
            PlayerRestrictionData restrictions = ApplicationContextProxy.UserProfile.GetRestrictionData();
            return restrictions == null || restrictions.Iap == null || !restrictions.Iap.Contains(Sku);
        }

        public List<RewardData> GetRewards()
        {
            return _rewardsData != null && _rewardsData.Rewards != null ? _rewardsData.Rewards : new List<RewardData>();
        }

        public bool HaveRewardType(RewardType type)
        {
            return GetRewards().Exists(r => r.RewardType == type);
        }

        private int GetRewardAmount(RewardType type)
        {
            int amount = 0;
            foreach (RewardData reward in GetRewards())
            {
                if (reward.RewardType == type)
                {
                    amount += reward.Amount;
                }
            }
            return amount;
        }

        // A subscription plan's product (as the VIP plans find theirs)
        public bool IsPlanProduct()
        {
            return _entity.Tags != null && _entity.Tags.Contains("plan_product");
        }

        // The VIP plan it grants, or null
        public VipPlan GetVipPlanReward()
        {
            RewardData reward = GetRewards().Find(r => r.RewardType == RewardType.VipPlan);
            if (reward == null)
            {
                return null;
            }
            Entity plan = ApplicationContextProxy.StaticDatabaseLocator.Get<IVipDatabase>().GetVipPlans().Find(e => e.Id == reward.ProductId);
            return plan != null ? new VipPlan(plan) : null;
        }

        // The boosters of the boxes the product grants
        public List<BoosterProduct> GetBoosterProducts()
        {
            List<BoosterProduct> boosters = new List<BoosterProduct>();
            foreach (RewardData reward in GetRewards())
            {
                if (reward.RewardType != RewardType.BoxProduct)
                {
                    continue;
                }
                Entity box = _boxDatabase.GetBox(reward.ProductId);
                if (box != null)
                {
                    boosters.AddRange(new BoxProduct(_boosterDatabase, box).GetBoosterProducts());
                }
            }
            return boosters;
        }

        // One of its boosters guarantees cards the player doesn't own yet
        public bool HasNonDupeGuaranteedBooster()
        {
            return GetBoosterProducts().Exists(b => b.HasNoDuplicatedCard());
        }

        // What the card finder shows of a product: whether one of its boosters can give the card, and its booster's art

        public bool CanGrantCard(string cardId)
        {
            return GetBoosterProducts().Exists(b => new List<string>(b.GetProbableCards()).Contains(cardId));
        }

        public string IconTop
        {
            get { return _storeData != null ? _storeData.IconTop : null; }
        }

        public string IconMiddle
        {
            get { return _storeData != null ? _storeData.IconMiddle : null; }
        }

        public string BoosterBackground
        {
            get { return _storeData != null ? _storeData.BoosterBackground : null; }
        }

        // What the product's showcase popup shows of it

        public string LongDescription
        {
            get { return _storeData != null ? _storeData.LongDescription : null; }
        }

        // The store data of this version has no flag hiding a long date: its timer shows
        public bool HideLongDate
        {
            get { return false; }
        }

        // A product the server offers specially (the activity log's offers, ProductLockedView)

        private SpecialOfferData _specialOfferData;

        public Product(Entity entity, SpecialOfferData specialOfferData)
            : this(ApplicationContextProxy.StaticDatabaseLocator.Get<IIAPDatabase>(), ApplicationContextProxy.StaticDatabaseLocator.Get<IBoxDatabase>(), ApplicationContextProxy.StaticDatabaseLocator.Get<IBoosterDatabase>(), entity)
        {
            _specialOfferData = specialOfferData;
        }

        // The offer it was made from, or null
        public SpecialOfferData GetSpecialOfferData()
        {
            return _specialOfferData;
        }

        // The game data of this version carries no lock on a product (what unlocks it, the text saying so, the call to action
        // leading there): every product is unlocked, and its unlock text and call to action read null
        public bool Unlocked
        {
            get { return true; }
        }

        public string UnlockTextKey
        {
            get { return null; }
        }

        public CallToActionData UnlockCallToAction
        {
            get { return null; }
        }
    }
}
