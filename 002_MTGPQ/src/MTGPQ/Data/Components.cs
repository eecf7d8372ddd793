using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Data
{
  [Serializable]
  public class Components : TBase
  {
    private List<AbilityData> _abilityDataList;
    private List<ActivityLogCustomPackData> _activityLogCustomPackDataList;
    private List<ActivityLogDailyEventExpiredData> _activityLogDailyEventExpiredDataList;
    private List<ActivityLogDailyEventToJoinData> _activityLogDailyEventToJoinDataList;
    private List<ActivityLogDailyEventV2ExpiredData> _activityLogDailyEventV2ExpiredDataList;
    private List<ActivityLogDailyRewardData> _activityLogDailyRewardDataList;
    private List<ActivityLogDateData> _activityLogDateDataList;
    private List<ActivityLogEntryData> _activityLogEntryDataList;
    private List<ActivityLogMessageData> _activityLogMessageDataList;
    private List<ActivityLogResultData> _activityLogResultDataList;
    private List<ActivityLogStaticWidgetsData> _activityLogStaticWidgetsDataList;
    private List<AnalyticsKeyValueData> _analyticsKeyValueDataList;
    private List<BoosterProductData> _boosterProductDataList;
    private List<BotParameterData> _botParameterDataList;
    private List<BoxProductData> _boxProductDataList;
    private List<CardArtData> _cardArtDataList;
    private List<CardConversionData> _cardConversionDataList;
    private List<CardData> _cardDataList;
    private List<CardFamilyData> _cardFamilyDataList;
    private List<CardSetData> _cardSetDataList;
    private List<CardSetGroupData> _cardSetGroupDataList;
    private List<ChapterData> _chapterDataList;
    private List<DailyRewardsData> _dailyRewardsDataList;
    private List<DeckData> _deckDataList;
    private List<ElligibilityData> _elligibilityDataList;
    private List<EncounterData> _encounterDataList;
    private List<EncounterSpecialRuleData> _encounterSpecialRuleDataList;
    private List<EncounterTutorialEventData> _encounterTutorialEventDataList;
    private List<EnumListData> _enumListDataList;
    private List<EvergreenData> _evergreenDataList;
    private List<FightingNodeData> _fightingNodeDataList;
    private List<FightingPointsData> _fightingPointsDataList;
    private List<FrontendSalvageData> _frontendSalvageDataList;
    private List<GameConfigurationData> _gameConfigurationDataList;
    private List<GiftRewardConfigurationData> _giftRewardConfigurationDataList;
    private List<LevelProgressionData> _levelProgressionDataList;
    private List<ManaData> _manaDataList;
    private List<ObjectiveData> _objectiveDataList;
    private List<PlaneData> _planeDataList;
    private List<PlaneswalkerAbilityData> _planeswalkerAbilityDataList;
    private List<PlaneswalkerData> _planeswalkerDataList;
    private List<ProductIAPCostData> _productIAPCostDataList;
    private List<ProductStoreData> _productStoreDataList;
    private List<ProfileCustomizationItemData> _profileCustomizationItemDataList;
    private List<ProfileProgresssionRewardData> _profileProgresssionRewardDataList;
    private List<PromotionData> _promotionDataList;
    private List<RewardsData> _rewardsDataList;
    private List<SalvageConversionData> _salvageConversionDataList;
    private List<SalvageScheduleData> _salvageScheduleDataList;
    private List<SeriesData> _seriesDataList;
    private List<SplashScreenData> _splashScreenDataList;
    private List<StatsData> _statsDataList;
    private List<TeamDisplayData> _teamDisplayDataList;
    private List<TiersData> _tiersDataList;
    private List<VipPlanData> _vipPlanDataList;
    private List<VipTierData> _vipTierDataList;

    public List<AbilityData> AbilityDataList
    {
      get
      {
        return _abilityDataList;
      }
      set
      {
        __isset.abilityDataList = true;
        this._abilityDataList = value;
      }
    }

    public List<ActivityLogCustomPackData> ActivityLogCustomPackDataList
    {
      get
      {
        return _activityLogCustomPackDataList;
      }
      set
      {
        __isset.activityLogCustomPackDataList = true;
        this._activityLogCustomPackDataList = value;
      }
    }

    public List<ActivityLogDailyEventExpiredData> ActivityLogDailyEventExpiredDataList
    {
      get
      {
        return _activityLogDailyEventExpiredDataList;
      }
      set
      {
        __isset.activityLogDailyEventExpiredDataList = true;
        this._activityLogDailyEventExpiredDataList = value;
      }
    }

    public List<ActivityLogDailyEventToJoinData> ActivityLogDailyEventToJoinDataList
    {
      get
      {
        return _activityLogDailyEventToJoinDataList;
      }
      set
      {
        __isset.activityLogDailyEventToJoinDataList = true;
        this._activityLogDailyEventToJoinDataList = value;
      }
    }

    public List<ActivityLogDailyEventV2ExpiredData> ActivityLogDailyEventV2ExpiredDataList
    {
      get
      {
        return _activityLogDailyEventV2ExpiredDataList;
      }
      set
      {
        __isset.activityLogDailyEventV2ExpiredDataList = true;
        this._activityLogDailyEventV2ExpiredDataList = value;
      }
    }

    public List<ActivityLogDailyRewardData> ActivityLogDailyRewardDataList
    {
      get
      {
        return _activityLogDailyRewardDataList;
      }
      set
      {
        __isset.activityLogDailyRewardDataList = true;
        this._activityLogDailyRewardDataList = value;
      }
    }

    public List<ActivityLogDateData> ActivityLogDateDataList
    {
      get
      {
        return _activityLogDateDataList;
      }
      set
      {
        __isset.activityLogDateDataList = true;
        this._activityLogDateDataList = value;
      }
    }

    public List<ActivityLogEntryData> ActivityLogEntryDataList
    {
      get
      {
        return _activityLogEntryDataList;
      }
      set
      {
        __isset.activityLogEntryDataList = true;
        this._activityLogEntryDataList = value;
      }
    }

    public List<ActivityLogMessageData> ActivityLogMessageDataList
    {
      get
      {
        return _activityLogMessageDataList;
      }
      set
      {
        __isset.activityLogMessageDataList = true;
        this._activityLogMessageDataList = value;
      }
    }

    public List<ActivityLogResultData> ActivityLogResultDataList
    {
      get
      {
        return _activityLogResultDataList;
      }
      set
      {
        __isset.activityLogResultDataList = true;
        this._activityLogResultDataList = value;
      }
    }

    public List<ActivityLogStaticWidgetsData> ActivityLogStaticWidgetsDataList
    {
      get
      {
        return _activityLogStaticWidgetsDataList;
      }
      set
      {
        __isset.activityLogStaticWidgetsDataList = true;
        this._activityLogStaticWidgetsDataList = value;
      }
    }

    public List<AnalyticsKeyValueData> AnalyticsKeyValueDataList
    {
      get
      {
        return _analyticsKeyValueDataList;
      }
      set
      {
        __isset.analyticsKeyValueDataList = true;
        this._analyticsKeyValueDataList = value;
      }
    }

    public List<BoosterProductData> BoosterProductDataList
    {
      get
      {
        return _boosterProductDataList;
      }
      set
      {
        __isset.boosterProductDataList = true;
        this._boosterProductDataList = value;
      }
    }

    public List<BotParameterData> BotParameterDataList
    {
      get
      {
        return _botParameterDataList;
      }
      set
      {
        __isset.botParameterDataList = true;
        this._botParameterDataList = value;
      }
    }

    public List<BoxProductData> BoxProductDataList
    {
      get
      {
        return _boxProductDataList;
      }
      set
      {
        __isset.boxProductDataList = true;
        this._boxProductDataList = value;
      }
    }

    public List<CardArtData> CardArtDataList
    {
      get
      {
        return _cardArtDataList;
      }
      set
      {
        __isset.cardArtDataList = true;
        this._cardArtDataList = value;
      }
    }

    public List<CardConversionData> CardConversionDataList
    {
      get
      {
        return _cardConversionDataList;
      }
      set
      {
        __isset.cardConversionDataList = true;
        this._cardConversionDataList = value;
      }
    }

    public List<CardData> CardDataList
    {
      get
      {
        return _cardDataList;
      }
      set
      {
        __isset.cardDataList = true;
        this._cardDataList = value;
      }
    }

    public List<CardFamilyData> CardFamilyDataList
    {
      get
      {
        return _cardFamilyDataList;
      }
      set
      {
        __isset.cardFamilyDataList = true;
        this._cardFamilyDataList = value;
      }
    }

    public List<CardSetData> CardSetDataList
    {
      get
      {
        return _cardSetDataList;
      }
      set
      {
        __isset.cardSetDataList = true;
        this._cardSetDataList = value;
      }
    }

    public List<CardSetGroupData> CardSetGroupDataList
    {
      get
      {
        return _cardSetGroupDataList;
      }
      set
      {
        __isset.cardSetGroupDataList = true;
        this._cardSetGroupDataList = value;
      }
    }

    public List<ChapterData> ChapterDataList
    {
      get
      {
        return _chapterDataList;
      }
      set
      {
        __isset.chapterDataList = true;
        this._chapterDataList = value;
      }
    }

    public List<DailyRewardsData> DailyRewardsDataList
    {
      get
      {
        return _dailyRewardsDataList;
      }
      set
      {
        __isset.dailyRewardsDataList = true;
        this._dailyRewardsDataList = value;
      }
    }

    public List<DeckData> DeckDataList
    {
      get
      {
        return _deckDataList;
      }
      set
      {
        __isset.deckDataList = true;
        this._deckDataList = value;
      }
    }

    public List<ElligibilityData> ElligibilityDataList
    {
      get
      {
        return _elligibilityDataList;
      }
      set
      {
        __isset.elligibilityDataList = true;
        this._elligibilityDataList = value;
      }
    }

    public List<EncounterData> EncounterDataList
    {
      get
      {
        return _encounterDataList;
      }
      set
      {
        __isset.encounterDataList = true;
        this._encounterDataList = value;
      }
    }

    public List<EncounterSpecialRuleData> EncounterSpecialRuleDataList
    {
      get
      {
        return _encounterSpecialRuleDataList;
      }
      set
      {
        __isset.encounterSpecialRuleDataList = true;
        this._encounterSpecialRuleDataList = value;
      }
    }

    public List<EncounterTutorialEventData> EncounterTutorialEventDataList
    {
      get
      {
        return _encounterTutorialEventDataList;
      }
      set
      {
        __isset.encounterTutorialEventDataList = true;
        this._encounterTutorialEventDataList = value;
      }
    }

    public List<EnumListData> EnumListDataList
    {
      get
      {
        return _enumListDataList;
      }
      set
      {
        __isset.enumListDataList = true;
        this._enumListDataList = value;
      }
    }

    public List<EvergreenData> EvergreenDataList
    {
      get
      {
        return _evergreenDataList;
      }
      set
      {
        __isset.evergreenDataList = true;
        this._evergreenDataList = value;
      }
    }

    public List<FightingNodeData> FightingNodeDataList
    {
      get
      {
        return _fightingNodeDataList;
      }
      set
      {
        __isset.fightingNodeDataList = true;
        this._fightingNodeDataList = value;
      }
    }

    public List<FightingPointsData> FightingPointsDataList
    {
      get
      {
        return _fightingPointsDataList;
      }
      set
      {
        __isset.fightingPointsDataList = true;
        this._fightingPointsDataList = value;
      }
    }

    public List<FrontendSalvageData> FrontendSalvageDataList
    {
      get
      {
        return _frontendSalvageDataList;
      }
      set
      {
        __isset.frontendSalvageDataList = true;
        this._frontendSalvageDataList = value;
      }
    }

    public List<GameConfigurationData> GameConfigurationDataList
    {
      get
      {
        return _gameConfigurationDataList;
      }
      set
      {
        __isset.gameConfigurationDataList = true;
        this._gameConfigurationDataList = value;
      }
    }

    public List<GiftRewardConfigurationData> GiftRewardConfigurationDataList
    {
      get
      {
        return _giftRewardConfigurationDataList;
      }
      set
      {
        __isset.giftRewardConfigurationDataList = true;
        this._giftRewardConfigurationDataList = value;
      }
    }

    public List<LevelProgressionData> LevelProgressionDataList
    {
      get
      {
        return _levelProgressionDataList;
      }
      set
      {
        __isset.levelProgressionDataList = true;
        this._levelProgressionDataList = value;
      }
    }

    public List<ManaData> ManaDataList
    {
      get
      {
        return _manaDataList;
      }
      set
      {
        __isset.manaDataList = true;
        this._manaDataList = value;
      }
    }

    public List<ObjectiveData> ObjectiveDataList
    {
      get
      {
        return _objectiveDataList;
      }
      set
      {
        __isset.objectiveDataList = true;
        this._objectiveDataList = value;
      }
    }

    public List<PlaneData> PlaneDataList
    {
      get
      {
        return _planeDataList;
      }
      set
      {
        __isset.planeDataList = true;
        this._planeDataList = value;
      }
    }

    public List<PlaneswalkerAbilityData> PlaneswalkerAbilityDataList
    {
      get
      {
        return _planeswalkerAbilityDataList;
      }
      set
      {
        __isset.planeswalkerAbilityDataList = true;
        this._planeswalkerAbilityDataList = value;
      }
    }

    public List<PlaneswalkerData> PlaneswalkerDataList
    {
      get
      {
        return _planeswalkerDataList;
      }
      set
      {
        __isset.planeswalkerDataList = true;
        this._planeswalkerDataList = value;
      }
    }

    public List<ProductIAPCostData> ProductIAPCostDataList
    {
      get
      {
        return _productIAPCostDataList;
      }
      set
      {
        __isset.productIAPCostDataList = true;
        this._productIAPCostDataList = value;
      }
    }

    public List<ProductStoreData> ProductStoreDataList
    {
      get
      {
        return _productStoreDataList;
      }
      set
      {
        __isset.productStoreDataList = true;
        this._productStoreDataList = value;
      }
    }

    public List<ProfileCustomizationItemData> ProfileCustomizationItemDataList
    {
      get
      {
        return _profileCustomizationItemDataList;
      }
      set
      {
        __isset.profileCustomizationItemDataList = true;
        this._profileCustomizationItemDataList = value;
      }
    }

    public List<ProfileProgresssionRewardData> ProfileProgresssionRewardDataList
    {
      get
      {
        return _profileProgresssionRewardDataList;
      }
      set
      {
        __isset.profileProgresssionRewardDataList = true;
        this._profileProgresssionRewardDataList = value;
      }
    }

    public List<PromotionData> PromotionDataList
    {
      get
      {
        return _promotionDataList;
      }
      set
      {
        __isset.promotionDataList = true;
        this._promotionDataList = value;
      }
    }

    public List<RewardsData> RewardsDataList
    {
      get
      {
        return _rewardsDataList;
      }
      set
      {
        __isset.rewardsDataList = true;
        this._rewardsDataList = value;
      }
    }

    public List<SalvageConversionData> SalvageConversionDataList
    {
      get
      {
        return _salvageConversionDataList;
      }
      set
      {
        __isset.salvageConversionDataList = true;
        this._salvageConversionDataList = value;
      }
    }

    public List<SalvageScheduleData> SalvageScheduleDataList
    {
      get
      {
        return _salvageScheduleDataList;
      }
      set
      {
        __isset.salvageScheduleDataList = true;
        this._salvageScheduleDataList = value;
      }
    }

    public List<SeriesData> SeriesDataList
    {
      get
      {
        return _seriesDataList;
      }
      set
      {
        __isset.seriesDataList = true;
        this._seriesDataList = value;
      }
    }

    public List<SplashScreenData> SplashScreenDataList
    {
      get
      {
        return _splashScreenDataList;
      }
      set
      {
        __isset.splashScreenDataList = true;
        this._splashScreenDataList = value;
      }
    }

    public List<StatsData> StatsDataList
    {
      get
      {
        return _statsDataList;
      }
      set
      {
        __isset.statsDataList = true;
        this._statsDataList = value;
      }
    }

    public List<TeamDisplayData> TeamDisplayDataList
    {
      get
      {
        return _teamDisplayDataList;
      }
      set
      {
        __isset.teamDisplayDataList = true;
        this._teamDisplayDataList = value;
      }
    }

    public List<TiersData> TiersDataList
    {
      get
      {
        return _tiersDataList;
      }
      set
      {
        __isset.tiersDataList = true;
        this._tiersDataList = value;
      }
    }

    public List<VipPlanData> VipPlanDataList
    {
      get
      {
        return _vipPlanDataList;
      }
      set
      {
        __isset.vipPlanDataList = true;
        this._vipPlanDataList = value;
      }
    }

    public List<VipTierData> VipTierDataList
    {
      get
      {
        return _vipTierDataList;
      }
      set
      {
        __isset.vipTierDataList = true;
        this._vipTierDataList = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool abilityDataList;
      public bool activityLogCustomPackDataList;
      public bool activityLogDailyEventExpiredDataList;
      public bool activityLogDailyEventToJoinDataList;
      public bool activityLogDailyEventV2ExpiredDataList;
      public bool activityLogDailyRewardDataList;
      public bool activityLogDateDataList;
      public bool activityLogEntryDataList;
      public bool activityLogMessageDataList;
      public bool activityLogResultDataList;
      public bool activityLogStaticWidgetsDataList;
      public bool analyticsKeyValueDataList;
      public bool boosterProductDataList;
      public bool botParameterDataList;
      public bool boxProductDataList;
      public bool cardArtDataList;
      public bool cardConversionDataList;
      public bool cardDataList;
      public bool cardFamilyDataList;
      public bool cardSetDataList;
      public bool cardSetGroupDataList;
      public bool chapterDataList;
      public bool dailyRewardsDataList;
      public bool deckDataList;
      public bool elligibilityDataList;
      public bool encounterDataList;
      public bool encounterSpecialRuleDataList;
      public bool encounterTutorialEventDataList;
      public bool enumListDataList;
      public bool evergreenDataList;
      public bool fightingNodeDataList;
      public bool fightingPointsDataList;
      public bool frontendSalvageDataList;
      public bool gameConfigurationDataList;
      public bool giftRewardConfigurationDataList;
      public bool levelProgressionDataList;
      public bool manaDataList;
      public bool objectiveDataList;
      public bool planeDataList;
      public bool planeswalkerAbilityDataList;
      public bool planeswalkerDataList;
      public bool productIAPCostDataList;
      public bool productStoreDataList;
      public bool profileCustomizationItemDataList;
      public bool profileProgresssionRewardDataList;
      public bool promotionDataList;
      public bool rewardsDataList;
      public bool salvageConversionDataList;
      public bool salvageScheduleDataList;
      public bool seriesDataList;
      public bool splashScreenDataList;
      public bool statsDataList;
      public bool teamDisplayDataList;
      public bool tiersDataList;
      public bool vipPlanDataList;
      public bool vipTierDataList;
    }

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.List) {
              {
                AbilityDataList = new List<AbilityData>();
                TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  AbilityData _elem2;
                  _elem2 = new AbilityData();
                  _elem2.Read(iprot);
                  AbilityDataList.Add(_elem2);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List) {
              {
                ActivityLogCustomPackDataList = new List<ActivityLogCustomPackData>();
                TList _list3 = iprot.ReadListBegin();
                for( int _i4 = 0; _i4 < _list3.Count; ++_i4)
                {
                  ActivityLogCustomPackData _elem5;
                  _elem5 = new ActivityLogCustomPackData();
                  _elem5.Read(iprot);
                  ActivityLogCustomPackDataList.Add(_elem5);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.List) {
              {
                ActivityLogDailyEventExpiredDataList = new List<ActivityLogDailyEventExpiredData>();
                TList _list6 = iprot.ReadListBegin();
                for( int _i7 = 0; _i7 < _list6.Count; ++_i7)
                {
                  ActivityLogDailyEventExpiredData _elem8;
                  _elem8 = new ActivityLogDailyEventExpiredData();
                  _elem8.Read(iprot);
                  ActivityLogDailyEventExpiredDataList.Add(_elem8);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.List) {
              {
                ActivityLogDailyEventToJoinDataList = new List<ActivityLogDailyEventToJoinData>();
                TList _list9 = iprot.ReadListBegin();
                for( int _i10 = 0; _i10 < _list9.Count; ++_i10)
                {
                  ActivityLogDailyEventToJoinData _elem11;
                  _elem11 = new ActivityLogDailyEventToJoinData();
                  _elem11.Read(iprot);
                  ActivityLogDailyEventToJoinDataList.Add(_elem11);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.List) {
              {
                ActivityLogDailyEventV2ExpiredDataList = new List<ActivityLogDailyEventV2ExpiredData>();
                TList _list12 = iprot.ReadListBegin();
                for( int _i13 = 0; _i13 < _list12.Count; ++_i13)
                {
                  ActivityLogDailyEventV2ExpiredData _elem14;
                  _elem14 = new ActivityLogDailyEventV2ExpiredData();
                  _elem14.Read(iprot);
                  ActivityLogDailyEventV2ExpiredDataList.Add(_elem14);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.List) {
              {
                ActivityLogDailyRewardDataList = new List<ActivityLogDailyRewardData>();
                TList _list15 = iprot.ReadListBegin();
                for( int _i16 = 0; _i16 < _list15.Count; ++_i16)
                {
                  ActivityLogDailyRewardData _elem17;
                  _elem17 = new ActivityLogDailyRewardData();
                  _elem17.Read(iprot);
                  ActivityLogDailyRewardDataList.Add(_elem17);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.List) {
              {
                ActivityLogDateDataList = new List<ActivityLogDateData>();
                TList _list18 = iprot.ReadListBegin();
                for( int _i19 = 0; _i19 < _list18.Count; ++_i19)
                {
                  ActivityLogDateData _elem20;
                  _elem20 = new ActivityLogDateData();
                  _elem20.Read(iprot);
                  ActivityLogDateDataList.Add(_elem20);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.List) {
              {
                ActivityLogEntryDataList = new List<ActivityLogEntryData>();
                TList _list21 = iprot.ReadListBegin();
                for( int _i22 = 0; _i22 < _list21.Count; ++_i22)
                {
                  ActivityLogEntryData _elem23;
                  _elem23 = new ActivityLogEntryData();
                  _elem23.Read(iprot);
                  ActivityLogEntryDataList.Add(_elem23);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.List) {
              {
                ActivityLogMessageDataList = new List<ActivityLogMessageData>();
                TList _list24 = iprot.ReadListBegin();
                for( int _i25 = 0; _i25 < _list24.Count; ++_i25)
                {
                  ActivityLogMessageData _elem26;
                  _elem26 = new ActivityLogMessageData();
                  _elem26.Read(iprot);
                  ActivityLogMessageDataList.Add(_elem26);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.List) {
              {
                ActivityLogResultDataList = new List<ActivityLogResultData>();
                TList _list27 = iprot.ReadListBegin();
                for( int _i28 = 0; _i28 < _list27.Count; ++_i28)
                {
                  ActivityLogResultData _elem29;
                  _elem29 = new ActivityLogResultData();
                  _elem29.Read(iprot);
                  ActivityLogResultDataList.Add(_elem29);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.List) {
              {
                ActivityLogStaticWidgetsDataList = new List<ActivityLogStaticWidgetsData>();
                TList _list30 = iprot.ReadListBegin();
                for( int _i31 = 0; _i31 < _list30.Count; ++_i31)
                {
                  ActivityLogStaticWidgetsData _elem32;
                  _elem32 = new ActivityLogStaticWidgetsData();
                  _elem32.Read(iprot);
                  ActivityLogStaticWidgetsDataList.Add(_elem32);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.List) {
              {
                AnalyticsKeyValueDataList = new List<AnalyticsKeyValueData>();
                TList _list33 = iprot.ReadListBegin();
                for( int _i34 = 0; _i34 < _list33.Count; ++_i34)
                {
                  AnalyticsKeyValueData _elem35;
                  _elem35 = new AnalyticsKeyValueData();
                  _elem35.Read(iprot);
                  AnalyticsKeyValueDataList.Add(_elem35);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.List) {
              {
                BoosterProductDataList = new List<BoosterProductData>();
                TList _list36 = iprot.ReadListBegin();
                for( int _i37 = 0; _i37 < _list36.Count; ++_i37)
                {
                  BoosterProductData _elem38;
                  _elem38 = new BoosterProductData();
                  _elem38.Read(iprot);
                  BoosterProductDataList.Add(_elem38);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.List) {
              {
                BotParameterDataList = new List<BotParameterData>();
                TList _list39 = iprot.ReadListBegin();
                for( int _i40 = 0; _i40 < _list39.Count; ++_i40)
                {
                  BotParameterData _elem41;
                  _elem41 = new BotParameterData();
                  _elem41.Read(iprot);
                  BotParameterDataList.Add(_elem41);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == TType.List) {
              {
                BoxProductDataList = new List<BoxProductData>();
                TList _list42 = iprot.ReadListBegin();
                for( int _i43 = 0; _i43 < _list42.Count; ++_i43)
                {
                  BoxProductData _elem44;
                  _elem44 = new BoxProductData();
                  _elem44.Read(iprot);
                  BoxProductDataList.Add(_elem44);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == TType.List) {
              {
                CardArtDataList = new List<CardArtData>();
                TList _list45 = iprot.ReadListBegin();
                for( int _i46 = 0; _i46 < _list45.Count; ++_i46)
                {
                  CardArtData _elem47;
                  _elem47 = new CardArtData();
                  _elem47.Read(iprot);
                  CardArtDataList.Add(_elem47);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == TType.List) {
              {
                CardConversionDataList = new List<CardConversionData>();
                TList _list48 = iprot.ReadListBegin();
                for( int _i49 = 0; _i49 < _list48.Count; ++_i49)
                {
                  CardConversionData _elem50;
                  _elem50 = new CardConversionData();
                  _elem50.Read(iprot);
                  CardConversionDataList.Add(_elem50);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            if (field.Type == TType.List) {
              {
                CardDataList = new List<CardData>();
                TList _list51 = iprot.ReadListBegin();
                for( int _i52 = 0; _i52 < _list51.Count; ++_i52)
                {
                  CardData _elem53;
                  _elem53 = new CardData();
                  _elem53.Read(iprot);
                  CardDataList.Add(_elem53);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 19:
            if (field.Type == TType.List) {
              {
                CardFamilyDataList = new List<CardFamilyData>();
                TList _list54 = iprot.ReadListBegin();
                for( int _i55 = 0; _i55 < _list54.Count; ++_i55)
                {
                  CardFamilyData _elem56;
                  _elem56 = new CardFamilyData();
                  _elem56.Read(iprot);
                  CardFamilyDataList.Add(_elem56);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 20:
            if (field.Type == TType.List) {
              {
                CardSetDataList = new List<CardSetData>();
                TList _list57 = iprot.ReadListBegin();
                for( int _i58 = 0; _i58 < _list57.Count; ++_i58)
                {
                  CardSetData _elem59;
                  _elem59 = new CardSetData();
                  _elem59.Read(iprot);
                  CardSetDataList.Add(_elem59);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 21:
            if (field.Type == TType.List) {
              {
                CardSetGroupDataList = new List<CardSetGroupData>();
                TList _list60 = iprot.ReadListBegin();
                for( int _i61 = 0; _i61 < _list60.Count; ++_i61)
                {
                  CardSetGroupData _elem62;
                  _elem62 = new CardSetGroupData();
                  _elem62.Read(iprot);
                  CardSetGroupDataList.Add(_elem62);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 22:
            if (field.Type == TType.List) {
              {
                ChapterDataList = new List<ChapterData>();
                TList _list63 = iprot.ReadListBegin();
                for( int _i64 = 0; _i64 < _list63.Count; ++_i64)
                {
                  ChapterData _elem65;
                  _elem65 = new ChapterData();
                  _elem65.Read(iprot);
                  ChapterDataList.Add(_elem65);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 23:
            if (field.Type == TType.List) {
              {
                DailyRewardsDataList = new List<DailyRewardsData>();
                TList _list66 = iprot.ReadListBegin();
                for( int _i67 = 0; _i67 < _list66.Count; ++_i67)
                {
                  DailyRewardsData _elem68;
                  _elem68 = new DailyRewardsData();
                  _elem68.Read(iprot);
                  DailyRewardsDataList.Add(_elem68);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 24:
            if (field.Type == TType.List) {
              {
                DeckDataList = new List<DeckData>();
                TList _list69 = iprot.ReadListBegin();
                for( int _i70 = 0; _i70 < _list69.Count; ++_i70)
                {
                  DeckData _elem71;
                  _elem71 = new DeckData();
                  _elem71.Read(iprot);
                  DeckDataList.Add(_elem71);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 25:
            if (field.Type == TType.List) {
              {
                ElligibilityDataList = new List<ElligibilityData>();
                TList _list72 = iprot.ReadListBegin();
                for( int _i73 = 0; _i73 < _list72.Count; ++_i73)
                {
                  ElligibilityData _elem74;
                  _elem74 = new ElligibilityData();
                  _elem74.Read(iprot);
                  ElligibilityDataList.Add(_elem74);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 26:
            if (field.Type == TType.List) {
              {
                EncounterDataList = new List<EncounterData>();
                TList _list75 = iprot.ReadListBegin();
                for( int _i76 = 0; _i76 < _list75.Count; ++_i76)
                {
                  EncounterData _elem77;
                  _elem77 = new EncounterData();
                  _elem77.Read(iprot);
                  EncounterDataList.Add(_elem77);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 27:
            if (field.Type == TType.List) {
              {
                EncounterSpecialRuleDataList = new List<EncounterSpecialRuleData>();
                TList _list78 = iprot.ReadListBegin();
                for( int _i79 = 0; _i79 < _list78.Count; ++_i79)
                {
                  EncounterSpecialRuleData _elem80;
                  _elem80 = new EncounterSpecialRuleData();
                  _elem80.Read(iprot);
                  EncounterSpecialRuleDataList.Add(_elem80);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 28:
            if (field.Type == TType.List) {
              {
                EncounterTutorialEventDataList = new List<EncounterTutorialEventData>();
                TList _list81 = iprot.ReadListBegin();
                for( int _i82 = 0; _i82 < _list81.Count; ++_i82)
                {
                  EncounterTutorialEventData _elem83;
                  _elem83 = new EncounterTutorialEventData();
                  _elem83.Read(iprot);
                  EncounterTutorialEventDataList.Add(_elem83);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 29:
            if (field.Type == TType.List) {
              {
                EnumListDataList = new List<EnumListData>();
                TList _list84 = iprot.ReadListBegin();
                for( int _i85 = 0; _i85 < _list84.Count; ++_i85)
                {
                  EnumListData _elem86;
                  _elem86 = new EnumListData();
                  _elem86.Read(iprot);
                  EnumListDataList.Add(_elem86);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 30:
            if (field.Type == TType.List) {
              {
                EvergreenDataList = new List<EvergreenData>();
                TList _list87 = iprot.ReadListBegin();
                for( int _i88 = 0; _i88 < _list87.Count; ++_i88)
                {
                  EvergreenData _elem89;
                  _elem89 = new EvergreenData();
                  _elem89.Read(iprot);
                  EvergreenDataList.Add(_elem89);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 31:
            if (field.Type == TType.List) {
              {
                FightingNodeDataList = new List<FightingNodeData>();
                TList _list90 = iprot.ReadListBegin();
                for( int _i91 = 0; _i91 < _list90.Count; ++_i91)
                {
                  FightingNodeData _elem92;
                  _elem92 = new FightingNodeData();
                  _elem92.Read(iprot);
                  FightingNodeDataList.Add(_elem92);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 32:
            if (field.Type == TType.List) {
              {
                FightingPointsDataList = new List<FightingPointsData>();
                TList _list93 = iprot.ReadListBegin();
                for( int _i94 = 0; _i94 < _list93.Count; ++_i94)
                {
                  FightingPointsData _elem95;
                  _elem95 = new FightingPointsData();
                  _elem95.Read(iprot);
                  FightingPointsDataList.Add(_elem95);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 33:
            if (field.Type == TType.List) {
              {
                FrontendSalvageDataList = new List<FrontendSalvageData>();
                TList _list96 = iprot.ReadListBegin();
                for( int _i97 = 0; _i97 < _list96.Count; ++_i97)
                {
                  FrontendSalvageData _elem98;
                  _elem98 = new FrontendSalvageData();
                  _elem98.Read(iprot);
                  FrontendSalvageDataList.Add(_elem98);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 34:
            if (field.Type == TType.List) {
              {
                GameConfigurationDataList = new List<GameConfigurationData>();
                TList _list99 = iprot.ReadListBegin();
                for( int _i100 = 0; _i100 < _list99.Count; ++_i100)
                {
                  GameConfigurationData _elem101;
                  _elem101 = new GameConfigurationData();
                  _elem101.Read(iprot);
                  GameConfigurationDataList.Add(_elem101);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 35:
            if (field.Type == TType.List) {
              {
                GiftRewardConfigurationDataList = new List<GiftRewardConfigurationData>();
                TList _list102 = iprot.ReadListBegin();
                for( int _i103 = 0; _i103 < _list102.Count; ++_i103)
                {
                  GiftRewardConfigurationData _elem104;
                  _elem104 = new GiftRewardConfigurationData();
                  _elem104.Read(iprot);
                  GiftRewardConfigurationDataList.Add(_elem104);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 36:
            if (field.Type == TType.List) {
              {
                LevelProgressionDataList = new List<LevelProgressionData>();
                TList _list105 = iprot.ReadListBegin();
                for( int _i106 = 0; _i106 < _list105.Count; ++_i106)
                {
                  LevelProgressionData _elem107;
                  _elem107 = new LevelProgressionData();
                  _elem107.Read(iprot);
                  LevelProgressionDataList.Add(_elem107);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 37:
            if (field.Type == TType.List) {
              {
                ManaDataList = new List<ManaData>();
                TList _list108 = iprot.ReadListBegin();
                for( int _i109 = 0; _i109 < _list108.Count; ++_i109)
                {
                  ManaData _elem110;
                  _elem110 = new ManaData();
                  _elem110.Read(iprot);
                  ManaDataList.Add(_elem110);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 38:
            if (field.Type == TType.List) {
              {
                ObjectiveDataList = new List<ObjectiveData>();
                TList _list111 = iprot.ReadListBegin();
                for( int _i112 = 0; _i112 < _list111.Count; ++_i112)
                {
                  ObjectiveData _elem113;
                  _elem113 = new ObjectiveData();
                  _elem113.Read(iprot);
                  ObjectiveDataList.Add(_elem113);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 39:
            if (field.Type == TType.List) {
              {
                PlaneDataList = new List<PlaneData>();
                TList _list114 = iprot.ReadListBegin();
                for( int _i115 = 0; _i115 < _list114.Count; ++_i115)
                {
                  PlaneData _elem116;
                  _elem116 = new PlaneData();
                  _elem116.Read(iprot);
                  PlaneDataList.Add(_elem116);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 40:
            if (field.Type == TType.List) {
              {
                PlaneswalkerAbilityDataList = new List<PlaneswalkerAbilityData>();
                TList _list117 = iprot.ReadListBegin();
                for( int _i118 = 0; _i118 < _list117.Count; ++_i118)
                {
                  PlaneswalkerAbilityData _elem119;
                  _elem119 = new PlaneswalkerAbilityData();
                  _elem119.Read(iprot);
                  PlaneswalkerAbilityDataList.Add(_elem119);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 41:
            if (field.Type == TType.List) {
              {
                PlaneswalkerDataList = new List<PlaneswalkerData>();
                TList _list120 = iprot.ReadListBegin();
                for( int _i121 = 0; _i121 < _list120.Count; ++_i121)
                {
                  PlaneswalkerData _elem122;
                  _elem122 = new PlaneswalkerData();
                  _elem122.Read(iprot);
                  PlaneswalkerDataList.Add(_elem122);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 42:
            if (field.Type == TType.List) {
              {
                ProductIAPCostDataList = new List<ProductIAPCostData>();
                TList _list123 = iprot.ReadListBegin();
                for( int _i124 = 0; _i124 < _list123.Count; ++_i124)
                {
                  ProductIAPCostData _elem125;
                  _elem125 = new ProductIAPCostData();
                  _elem125.Read(iprot);
                  ProductIAPCostDataList.Add(_elem125);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 43:
            if (field.Type == TType.List) {
              {
                ProductStoreDataList = new List<ProductStoreData>();
                TList _list126 = iprot.ReadListBegin();
                for( int _i127 = 0; _i127 < _list126.Count; ++_i127)
                {
                  ProductStoreData _elem128;
                  _elem128 = new ProductStoreData();
                  _elem128.Read(iprot);
                  ProductStoreDataList.Add(_elem128);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 44:
            if (field.Type == TType.List) {
              {
                ProfileCustomizationItemDataList = new List<ProfileCustomizationItemData>();
                TList _list129 = iprot.ReadListBegin();
                for( int _i130 = 0; _i130 < _list129.Count; ++_i130)
                {
                  ProfileCustomizationItemData _elem131;
                  _elem131 = new ProfileCustomizationItemData();
                  _elem131.Read(iprot);
                  ProfileCustomizationItemDataList.Add(_elem131);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 45:
            if (field.Type == TType.List) {
              {
                ProfileProgresssionRewardDataList = new List<ProfileProgresssionRewardData>();
                TList _list132 = iprot.ReadListBegin();
                for( int _i133 = 0; _i133 < _list132.Count; ++_i133)
                {
                  ProfileProgresssionRewardData _elem134;
                  _elem134 = new ProfileProgresssionRewardData();
                  _elem134.Read(iprot);
                  ProfileProgresssionRewardDataList.Add(_elem134);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 46:
            if (field.Type == TType.List) {
              {
                PromotionDataList = new List<PromotionData>();
                TList _list135 = iprot.ReadListBegin();
                for( int _i136 = 0; _i136 < _list135.Count; ++_i136)
                {
                  PromotionData _elem137;
                  _elem137 = new PromotionData();
                  _elem137.Read(iprot);
                  PromotionDataList.Add(_elem137);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 47:
            if (field.Type == TType.List) {
              {
                RewardsDataList = new List<RewardsData>();
                TList _list138 = iprot.ReadListBegin();
                for( int _i139 = 0; _i139 < _list138.Count; ++_i139)
                {
                  RewardsData _elem140;
                  _elem140 = new RewardsData();
                  _elem140.Read(iprot);
                  RewardsDataList.Add(_elem140);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 48:
            if (field.Type == TType.List) {
              {
                SalvageConversionDataList = new List<SalvageConversionData>();
                TList _list141 = iprot.ReadListBegin();
                for( int _i142 = 0; _i142 < _list141.Count; ++_i142)
                {
                  SalvageConversionData _elem143;
                  _elem143 = new SalvageConversionData();
                  _elem143.Read(iprot);
                  SalvageConversionDataList.Add(_elem143);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 49:
            if (field.Type == TType.List) {
              {
                SalvageScheduleDataList = new List<SalvageScheduleData>();
                TList _list144 = iprot.ReadListBegin();
                for( int _i145 = 0; _i145 < _list144.Count; ++_i145)
                {
                  SalvageScheduleData _elem146;
                  _elem146 = new SalvageScheduleData();
                  _elem146.Read(iprot);
                  SalvageScheduleDataList.Add(_elem146);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 50:
            if (field.Type == TType.List) {
              {
                SeriesDataList = new List<SeriesData>();
                TList _list147 = iprot.ReadListBegin();
                for( int _i148 = 0; _i148 < _list147.Count; ++_i148)
                {
                  SeriesData _elem149;
                  _elem149 = new SeriesData();
                  _elem149.Read(iprot);
                  SeriesDataList.Add(_elem149);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 51:
            if (field.Type == TType.List) {
              {
                SplashScreenDataList = new List<SplashScreenData>();
                TList _list150 = iprot.ReadListBegin();
                for( int _i151 = 0; _i151 < _list150.Count; ++_i151)
                {
                  SplashScreenData _elem152;
                  _elem152 = new SplashScreenData();
                  _elem152.Read(iprot);
                  SplashScreenDataList.Add(_elem152);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 52:
            if (field.Type == TType.List) {
              {
                StatsDataList = new List<StatsData>();
                TList _list153 = iprot.ReadListBegin();
                for( int _i154 = 0; _i154 < _list153.Count; ++_i154)
                {
                  StatsData _elem155;
                  _elem155 = new StatsData();
                  _elem155.Read(iprot);
                  StatsDataList.Add(_elem155);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 53:
            if (field.Type == TType.List) {
              {
                TeamDisplayDataList = new List<TeamDisplayData>();
                TList _list156 = iprot.ReadListBegin();
                for( int _i157 = 0; _i157 < _list156.Count; ++_i157)
                {
                  TeamDisplayData _elem158;
                  _elem158 = new TeamDisplayData();
                  _elem158.Read(iprot);
                  TeamDisplayDataList.Add(_elem158);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 54:
            if (field.Type == TType.List) {
              {
                TiersDataList = new List<TiersData>();
                TList _list159 = iprot.ReadListBegin();
                for( int _i160 = 0; _i160 < _list159.Count; ++_i160)
                {
                  TiersData _elem161;
                  _elem161 = new TiersData();
                  _elem161.Read(iprot);
                  TiersDataList.Add(_elem161);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 55:
            if (field.Type == TType.List) {
              {
                VipPlanDataList = new List<VipPlanData>();
                TList _list162 = iprot.ReadListBegin();
                for( int _i163 = 0; _i163 < _list162.Count; ++_i163)
                {
                  VipPlanData _elem164;
                  _elem164 = new VipPlanData();
                  _elem164.Read(iprot);
                  VipPlanDataList.Add(_elem164);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 56:
            if (field.Type == TType.List) {
              {
                VipTierDataList = new List<VipTierData>();
                TList _list165 = iprot.ReadListBegin();
                for( int _i166 = 0; _i166 < _list165.Count; ++_i166)
                {
                  VipTierData _elem167;
                  _elem167 = new VipTierData();
                  _elem167.Read(iprot);
                  VipTierDataList.Add(_elem167);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot, bool forceIsSet = false)
    {
      TStruct struc = new TStruct("Components");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (AbilityDataList != null && (__isset.abilityDataList || forceIsSet)) {
        field.Name = "abilityDataList";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, AbilityDataList.Count));
          foreach (AbilityData _iter168 in AbilityDataList)
          {
            _iter168.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ActivityLogCustomPackDataList != null && (__isset.activityLogCustomPackDataList || forceIsSet)) {
        field.Name = "activityLogCustomPackDataList";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ActivityLogCustomPackDataList.Count));
          foreach (ActivityLogCustomPackData _iter169 in ActivityLogCustomPackDataList)
          {
            _iter169.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ActivityLogDailyEventExpiredDataList != null && (__isset.activityLogDailyEventExpiredDataList || forceIsSet)) {
        field.Name = "activityLogDailyEventExpiredDataList";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ActivityLogDailyEventExpiredDataList.Count));
          foreach (ActivityLogDailyEventExpiredData _iter170 in ActivityLogDailyEventExpiredDataList)
          {
            _iter170.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ActivityLogDailyEventToJoinDataList != null && (__isset.activityLogDailyEventToJoinDataList || forceIsSet)) {
        field.Name = "activityLogDailyEventToJoinDataList";
        field.Type = TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ActivityLogDailyEventToJoinDataList.Count));
          foreach (ActivityLogDailyEventToJoinData _iter171 in ActivityLogDailyEventToJoinDataList)
          {
            _iter171.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ActivityLogDailyEventV2ExpiredDataList != null && (__isset.activityLogDailyEventV2ExpiredDataList || forceIsSet)) {
        field.Name = "activityLogDailyEventV2ExpiredDataList";
        field.Type = TType.List;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ActivityLogDailyEventV2ExpiredDataList.Count));
          foreach (ActivityLogDailyEventV2ExpiredData _iter172 in ActivityLogDailyEventV2ExpiredDataList)
          {
            _iter172.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ActivityLogDailyRewardDataList != null && (__isset.activityLogDailyRewardDataList || forceIsSet)) {
        field.Name = "activityLogDailyRewardDataList";
        field.Type = TType.List;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ActivityLogDailyRewardDataList.Count));
          foreach (ActivityLogDailyRewardData _iter173 in ActivityLogDailyRewardDataList)
          {
            _iter173.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ActivityLogDateDataList != null && (__isset.activityLogDateDataList || forceIsSet)) {
        field.Name = "activityLogDateDataList";
        field.Type = TType.List;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ActivityLogDateDataList.Count));
          foreach (ActivityLogDateData _iter174 in ActivityLogDateDataList)
          {
            _iter174.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ActivityLogEntryDataList != null && (__isset.activityLogEntryDataList || forceIsSet)) {
        field.Name = "activityLogEntryDataList";
        field.Type = TType.List;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ActivityLogEntryDataList.Count));
          foreach (ActivityLogEntryData _iter175 in ActivityLogEntryDataList)
          {
            _iter175.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ActivityLogMessageDataList != null && (__isset.activityLogMessageDataList || forceIsSet)) {
        field.Name = "activityLogMessageDataList";
        field.Type = TType.List;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ActivityLogMessageDataList.Count));
          foreach (ActivityLogMessageData _iter176 in ActivityLogMessageDataList)
          {
            _iter176.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ActivityLogResultDataList != null && (__isset.activityLogResultDataList || forceIsSet)) {
        field.Name = "activityLogResultDataList";
        field.Type = TType.List;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ActivityLogResultDataList.Count));
          foreach (ActivityLogResultData _iter177 in ActivityLogResultDataList)
          {
            _iter177.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ActivityLogStaticWidgetsDataList != null && (__isset.activityLogStaticWidgetsDataList || forceIsSet)) {
        field.Name = "activityLogStaticWidgetsDataList";
        field.Type = TType.List;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ActivityLogStaticWidgetsDataList.Count));
          foreach (ActivityLogStaticWidgetsData _iter178 in ActivityLogStaticWidgetsDataList)
          {
            _iter178.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (AnalyticsKeyValueDataList != null && (__isset.analyticsKeyValueDataList || forceIsSet)) {
        field.Name = "analyticsKeyValueDataList";
        field.Type = TType.List;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, AnalyticsKeyValueDataList.Count));
          foreach (AnalyticsKeyValueData _iter179 in AnalyticsKeyValueDataList)
          {
            _iter179.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (BoosterProductDataList != null && (__isset.boosterProductDataList || forceIsSet)) {
        field.Name = "boosterProductDataList";
        field.Type = TType.List;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, BoosterProductDataList.Count));
          foreach (BoosterProductData _iter180 in BoosterProductDataList)
          {
            _iter180.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (BotParameterDataList != null && (__isset.botParameterDataList || forceIsSet)) {
        field.Name = "botParameterDataList";
        field.Type = TType.List;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, BotParameterDataList.Count));
          foreach (BotParameterData _iter181 in BotParameterDataList)
          {
            _iter181.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (BoxProductDataList != null && (__isset.boxProductDataList || forceIsSet)) {
        field.Name = "boxProductDataList";
        field.Type = TType.List;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, BoxProductDataList.Count));
          foreach (BoxProductData _iter182 in BoxProductDataList)
          {
            _iter182.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (CardArtDataList != null && (__isset.cardArtDataList || forceIsSet)) {
        field.Name = "cardArtDataList";
        field.Type = TType.List;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, CardArtDataList.Count));
          foreach (CardArtData _iter183 in CardArtDataList)
          {
            _iter183.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (CardConversionDataList != null && (__isset.cardConversionDataList || forceIsSet)) {
        field.Name = "cardConversionDataList";
        field.Type = TType.List;
        field.ID = 17;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, CardConversionDataList.Count));
          foreach (CardConversionData _iter184 in CardConversionDataList)
          {
            _iter184.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (CardDataList != null && (__isset.cardDataList || forceIsSet)) {
        field.Name = "cardDataList";
        field.Type = TType.List;
        field.ID = 18;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, CardDataList.Count));
          foreach (CardData _iter185 in CardDataList)
          {
            _iter185.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (CardFamilyDataList != null && (__isset.cardFamilyDataList || forceIsSet)) {
        field.Name = "cardFamilyDataList";
        field.Type = TType.List;
        field.ID = 19;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, CardFamilyDataList.Count));
          foreach (CardFamilyData _iter186 in CardFamilyDataList)
          {
            _iter186.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (CardSetDataList != null && (__isset.cardSetDataList || forceIsSet)) {
        field.Name = "cardSetDataList";
        field.Type = TType.List;
        field.ID = 20;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, CardSetDataList.Count));
          foreach (CardSetData _iter187 in CardSetDataList)
          {
            _iter187.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (CardSetGroupDataList != null && (__isset.cardSetGroupDataList || forceIsSet)) {
        field.Name = "cardSetGroupDataList";
        field.Type = TType.List;
        field.ID = 21;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, CardSetGroupDataList.Count));
          foreach (CardSetGroupData _iter188 in CardSetGroupDataList)
          {
            _iter188.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ChapterDataList != null && (__isset.chapterDataList || forceIsSet)) {
        field.Name = "chapterDataList";
        field.Type = TType.List;
        field.ID = 22;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ChapterDataList.Count));
          foreach (ChapterData _iter189 in ChapterDataList)
          {
            _iter189.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (DailyRewardsDataList != null && (__isset.dailyRewardsDataList || forceIsSet)) {
        field.Name = "dailyRewardsDataList";
        field.Type = TType.List;
        field.ID = 23;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, DailyRewardsDataList.Count));
          foreach (DailyRewardsData _iter190 in DailyRewardsDataList)
          {
            _iter190.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (DeckDataList != null && (__isset.deckDataList || forceIsSet)) {
        field.Name = "deckDataList";
        field.Type = TType.List;
        field.ID = 24;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, DeckDataList.Count));
          foreach (DeckData _iter191 in DeckDataList)
          {
            _iter191.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ElligibilityDataList != null && (__isset.elligibilityDataList || forceIsSet)) {
        field.Name = "elligibilityDataList";
        field.Type = TType.List;
        field.ID = 25;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ElligibilityDataList.Count));
          foreach (ElligibilityData _iter192 in ElligibilityDataList)
          {
            _iter192.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (EncounterDataList != null && (__isset.encounterDataList || forceIsSet)) {
        field.Name = "encounterDataList";
        field.Type = TType.List;
        field.ID = 26;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, EncounterDataList.Count));
          foreach (EncounterData _iter193 in EncounterDataList)
          {
            _iter193.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (EncounterSpecialRuleDataList != null && (__isset.encounterSpecialRuleDataList || forceIsSet)) {
        field.Name = "encounterSpecialRuleDataList";
        field.Type = TType.List;
        field.ID = 27;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, EncounterSpecialRuleDataList.Count));
          foreach (EncounterSpecialRuleData _iter194 in EncounterSpecialRuleDataList)
          {
            _iter194.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (EncounterTutorialEventDataList != null && (__isset.encounterTutorialEventDataList || forceIsSet)) {
        field.Name = "encounterTutorialEventDataList";
        field.Type = TType.List;
        field.ID = 28;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, EncounterTutorialEventDataList.Count));
          foreach (EncounterTutorialEventData _iter195 in EncounterTutorialEventDataList)
          {
            _iter195.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (EnumListDataList != null && (__isset.enumListDataList || forceIsSet)) {
        field.Name = "enumListDataList";
        field.Type = TType.List;
        field.ID = 29;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, EnumListDataList.Count));
          foreach (EnumListData _iter196 in EnumListDataList)
          {
            _iter196.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (EvergreenDataList != null && (__isset.evergreenDataList || forceIsSet)) {
        field.Name = "evergreenDataList";
        field.Type = TType.List;
        field.ID = 30;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, EvergreenDataList.Count));
          foreach (EvergreenData _iter197 in EvergreenDataList)
          {
            _iter197.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (FightingNodeDataList != null && (__isset.fightingNodeDataList || forceIsSet)) {
        field.Name = "fightingNodeDataList";
        field.Type = TType.List;
        field.ID = 31;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, FightingNodeDataList.Count));
          foreach (FightingNodeData _iter198 in FightingNodeDataList)
          {
            _iter198.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (FightingPointsDataList != null && (__isset.fightingPointsDataList || forceIsSet)) {
        field.Name = "fightingPointsDataList";
        field.Type = TType.List;
        field.ID = 32;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, FightingPointsDataList.Count));
          foreach (FightingPointsData _iter199 in FightingPointsDataList)
          {
            _iter199.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (FrontendSalvageDataList != null && (__isset.frontendSalvageDataList || forceIsSet)) {
        field.Name = "frontendSalvageDataList";
        field.Type = TType.List;
        field.ID = 33;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, FrontendSalvageDataList.Count));
          foreach (FrontendSalvageData _iter200 in FrontendSalvageDataList)
          {
            _iter200.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (GameConfigurationDataList != null && (__isset.gameConfigurationDataList || forceIsSet)) {
        field.Name = "gameConfigurationDataList";
        field.Type = TType.List;
        field.ID = 34;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, GameConfigurationDataList.Count));
          foreach (GameConfigurationData _iter201 in GameConfigurationDataList)
          {
            _iter201.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (GiftRewardConfigurationDataList != null && (__isset.giftRewardConfigurationDataList || forceIsSet)) {
        field.Name = "giftRewardConfigurationDataList";
        field.Type = TType.List;
        field.ID = 35;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, GiftRewardConfigurationDataList.Count));
          foreach (GiftRewardConfigurationData _iter202 in GiftRewardConfigurationDataList)
          {
            _iter202.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (LevelProgressionDataList != null && (__isset.levelProgressionDataList || forceIsSet)) {
        field.Name = "levelProgressionDataList";
        field.Type = TType.List;
        field.ID = 36;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, LevelProgressionDataList.Count));
          foreach (LevelProgressionData _iter203 in LevelProgressionDataList)
          {
            _iter203.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ManaDataList != null && (__isset.manaDataList || forceIsSet)) {
        field.Name = "manaDataList";
        field.Type = TType.List;
        field.ID = 37;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ManaDataList.Count));
          foreach (ManaData _iter204 in ManaDataList)
          {
            _iter204.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ObjectiveDataList != null && (__isset.objectiveDataList || forceIsSet)) {
        field.Name = "objectiveDataList";
        field.Type = TType.List;
        field.ID = 38;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ObjectiveDataList.Count));
          foreach (ObjectiveData _iter205 in ObjectiveDataList)
          {
            _iter205.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (PlaneDataList != null && (__isset.planeDataList || forceIsSet)) {
        field.Name = "planeDataList";
        field.Type = TType.List;
        field.ID = 39;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, PlaneDataList.Count));
          foreach (PlaneData _iter206 in PlaneDataList)
          {
            _iter206.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (PlaneswalkerAbilityDataList != null && (__isset.planeswalkerAbilityDataList || forceIsSet)) {
        field.Name = "planeswalkerAbilityDataList";
        field.Type = TType.List;
        field.ID = 40;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, PlaneswalkerAbilityDataList.Count));
          foreach (PlaneswalkerAbilityData _iter207 in PlaneswalkerAbilityDataList)
          {
            _iter207.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (PlaneswalkerDataList != null && (__isset.planeswalkerDataList || forceIsSet)) {
        field.Name = "planeswalkerDataList";
        field.Type = TType.List;
        field.ID = 41;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, PlaneswalkerDataList.Count));
          foreach (PlaneswalkerData _iter208 in PlaneswalkerDataList)
          {
            _iter208.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ProductIAPCostDataList != null && (__isset.productIAPCostDataList || forceIsSet)) {
        field.Name = "productIAPCostDataList";
        field.Type = TType.List;
        field.ID = 42;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ProductIAPCostDataList.Count));
          foreach (ProductIAPCostData _iter209 in ProductIAPCostDataList)
          {
            _iter209.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ProductStoreDataList != null && (__isset.productStoreDataList || forceIsSet)) {
        field.Name = "productStoreDataList";
        field.Type = TType.List;
        field.ID = 43;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ProductStoreDataList.Count));
          foreach (ProductStoreData _iter210 in ProductStoreDataList)
          {
            _iter210.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ProfileCustomizationItemDataList != null && (__isset.profileCustomizationItemDataList || forceIsSet)) {
        field.Name = "profileCustomizationItemDataList";
        field.Type = TType.List;
        field.ID = 44;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ProfileCustomizationItemDataList.Count));
          foreach (ProfileCustomizationItemData _iter211 in ProfileCustomizationItemDataList)
          {
            _iter211.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ProfileProgresssionRewardDataList != null && (__isset.profileProgresssionRewardDataList || forceIsSet)) {
        field.Name = "profileProgresssionRewardDataList";
        field.Type = TType.List;
        field.ID = 45;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ProfileProgresssionRewardDataList.Count));
          foreach (ProfileProgresssionRewardData _iter212 in ProfileProgresssionRewardDataList)
          {
            _iter212.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (PromotionDataList != null && (__isset.promotionDataList || forceIsSet)) {
        field.Name = "promotionDataList";
        field.Type = TType.List;
        field.ID = 46;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, PromotionDataList.Count));
          foreach (PromotionData _iter213 in PromotionDataList)
          {
            _iter213.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (RewardsDataList != null && (__isset.rewardsDataList || forceIsSet)) {
        field.Name = "rewardsDataList";
        field.Type = TType.List;
        field.ID = 47;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, RewardsDataList.Count));
          foreach (RewardsData _iter214 in RewardsDataList)
          {
            _iter214.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (SalvageConversionDataList != null && (__isset.salvageConversionDataList || forceIsSet)) {
        field.Name = "salvageConversionDataList";
        field.Type = TType.List;
        field.ID = 48;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, SalvageConversionDataList.Count));
          foreach (SalvageConversionData _iter215 in SalvageConversionDataList)
          {
            _iter215.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (SalvageScheduleDataList != null && (__isset.salvageScheduleDataList || forceIsSet)) {
        field.Name = "salvageScheduleDataList";
        field.Type = TType.List;
        field.ID = 49;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, SalvageScheduleDataList.Count));
          foreach (SalvageScheduleData _iter216 in SalvageScheduleDataList)
          {
            _iter216.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (SeriesDataList != null && (__isset.seriesDataList || forceIsSet)) {
        field.Name = "seriesDataList";
        field.Type = TType.List;
        field.ID = 50;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, SeriesDataList.Count));
          foreach (SeriesData _iter217 in SeriesDataList)
          {
            _iter217.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (SplashScreenDataList != null && (__isset.splashScreenDataList || forceIsSet)) {
        field.Name = "splashScreenDataList";
        field.Type = TType.List;
        field.ID = 51;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, SplashScreenDataList.Count));
          foreach (SplashScreenData _iter218 in SplashScreenDataList)
          {
            _iter218.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (StatsDataList != null && (__isset.statsDataList || forceIsSet)) {
        field.Name = "statsDataList";
        field.Type = TType.List;
        field.ID = 52;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, StatsDataList.Count));
          foreach (StatsData _iter219 in StatsDataList)
          {
            _iter219.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (TeamDisplayDataList != null && (__isset.teamDisplayDataList || forceIsSet)) {
        field.Name = "teamDisplayDataList";
        field.Type = TType.List;
        field.ID = 53;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, TeamDisplayDataList.Count));
          foreach (TeamDisplayData _iter220 in TeamDisplayDataList)
          {
            _iter220.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (TiersDataList != null && (__isset.tiersDataList || forceIsSet)) {
        field.Name = "tiersDataList";
        field.Type = TType.List;
        field.ID = 54;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, TiersDataList.Count));
          foreach (TiersData _iter221 in TiersDataList)
          {
            _iter221.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (VipPlanDataList != null && (__isset.vipPlanDataList || forceIsSet)) {
        field.Name = "vipPlanDataList";
        field.Type = TType.List;
        field.ID = 55;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, VipPlanDataList.Count));
          foreach (VipPlanData _iter222 in VipPlanDataList)
          {
            _iter222.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (VipTierDataList != null && (__isset.vipTierDataList || forceIsSet)) {
        field.Name = "vipTierDataList";
        field.Type = TType.List;
        field.ID = 56;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, VipTierDataList.Count));
          foreach (VipTierData _iter223 in VipTierDataList)
          {
            _iter223.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("Components(");
      bool __first = true;
      if (AbilityDataList != null && __isset.abilityDataList) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AbilityDataList: ");
        __sb.Append(AbilityDataList);
      }
      if (ActivityLogCustomPackDataList != null && __isset.activityLogCustomPackDataList) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ActivityLogCustomPackDataList: ");
        __sb.Append(ActivityLogCustomPackDataList);
      }
      if (ActivityLogDailyEventExpiredDataList != null && __isset.activityLogDailyEventExpiredDataList) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ActivityLogDailyEventExpiredDataList: ");
        __sb.Append(ActivityLogDailyEventExpiredDataList);
      }
      if (ActivityLogDailyEventToJoinDataList != null && __isset.activityLogDailyEventToJoinDataList) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ActivityLogDailyEventToJoinDataList: ");
        __sb.Append(ActivityLogDailyEventToJoinDataList);
      }
      if (ActivityLogDailyEventV2ExpiredDataList != null && __isset.activityLogDailyEventV2ExpiredDataList) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ActivityLogDailyEventV2ExpiredDataList: ");
        __sb.Append(ActivityLogDailyEventV2ExpiredDataList);
      }
      if (ActivityLogDailyRewardDataList != null && __isset.activityLogDailyRewardDataList) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ActivityLogDailyRewardDataList: ");
        __sb.Append(ActivityLogDailyRewardDataList);
      }
      if (ActivityLogDateDataList != null && __isset.activityLogDateDataList) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ActivityLogDateDataList: ");
        __sb.Append(ActivityLogDateDataList);
      }
      if (ActivityLogEntryDataList != null && __isset.activityLogEntryDataList) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ActivityLogEntryDataList: ");
        __sb.Append(ActivityLogEntryDataList);
      }
      if (ActivityLogMessageDataList != null && __isset.activityLogMessageDataList) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ActivityLogMessageDataList: ");
        __sb.Append(ActivityLogMessageDataList);
      }
      if (ActivityLogResultDataList != null && __isset.activityLogResultDataList) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ActivityLogResultDataList: ");
        __sb.Append(ActivityLogResultDataList);
      }
      if (ActivityLogStaticWidgetsDataList != null && __isset.activityLogStaticWidgetsDataList) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ActivityLogStaticWidgetsDataList: ");
        __sb.Append(ActivityLogStaticWidgetsDataList);
      }
      if (AnalyticsKeyValueDataList != null && __isset.analyticsKeyValueDataList) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AnalyticsKeyValueDataList: ");
        __sb.Append(AnalyticsKeyValueDataList);
      }
      if (BoosterProductDataList != null && __isset.boosterProductDataList) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BoosterProductDataList: ");
        __sb.Append(BoosterProductDataList);
      }
      if (BotParameterDataList != null && __isset.botParameterDataList) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BotParameterDataList: ");
        __sb.Append(BotParameterDataList);
      }
      if (BoxProductDataList != null && __isset.boxProductDataList) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BoxProductDataList: ");
        __sb.Append(BoxProductDataList);
      }
      if (CardArtDataList != null && __isset.cardArtDataList) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CardArtDataList: ");
        __sb.Append(CardArtDataList);
      }
      if (CardConversionDataList != null && __isset.cardConversionDataList) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CardConversionDataList: ");
        __sb.Append(CardConversionDataList);
      }
      if (CardDataList != null && __isset.cardDataList) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CardDataList: ");
        __sb.Append(CardDataList);
      }
      if (CardFamilyDataList != null && __isset.cardFamilyDataList) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CardFamilyDataList: ");
        __sb.Append(CardFamilyDataList);
      }
      if (CardSetDataList != null && __isset.cardSetDataList) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CardSetDataList: ");
        __sb.Append(CardSetDataList);
      }
      if (CardSetGroupDataList != null && __isset.cardSetGroupDataList) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CardSetGroupDataList: ");
        __sb.Append(CardSetGroupDataList);
      }
      if (ChapterDataList != null && __isset.chapterDataList) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ChapterDataList: ");
        __sb.Append(ChapterDataList);
      }
      if (DailyRewardsDataList != null && __isset.dailyRewardsDataList) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DailyRewardsDataList: ");
        __sb.Append(DailyRewardsDataList);
      }
      if (DeckDataList != null && __isset.deckDataList) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DeckDataList: ");
        __sb.Append(DeckDataList);
      }
      if (ElligibilityDataList != null && __isset.elligibilityDataList) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ElligibilityDataList: ");
        __sb.Append(ElligibilityDataList);
      }
      if (EncounterDataList != null && __isset.encounterDataList) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EncounterDataList: ");
        __sb.Append(EncounterDataList);
      }
      if (EncounterSpecialRuleDataList != null && __isset.encounterSpecialRuleDataList) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EncounterSpecialRuleDataList: ");
        __sb.Append(EncounterSpecialRuleDataList);
      }
      if (EncounterTutorialEventDataList != null && __isset.encounterTutorialEventDataList) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EncounterTutorialEventDataList: ");
        __sb.Append(EncounterTutorialEventDataList);
      }
      if (EnumListDataList != null && __isset.enumListDataList) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EnumListDataList: ");
        __sb.Append(EnumListDataList);
      }
      if (EvergreenDataList != null && __isset.evergreenDataList) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EvergreenDataList: ");
        __sb.Append(EvergreenDataList);
      }
      if (FightingNodeDataList != null && __isset.fightingNodeDataList) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FightingNodeDataList: ");
        __sb.Append(FightingNodeDataList);
      }
      if (FightingPointsDataList != null && __isset.fightingPointsDataList) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FightingPointsDataList: ");
        __sb.Append(FightingPointsDataList);
      }
      if (FrontendSalvageDataList != null && __isset.frontendSalvageDataList) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FrontendSalvageDataList: ");
        __sb.Append(FrontendSalvageDataList);
      }
      if (GameConfigurationDataList != null && __isset.gameConfigurationDataList) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GameConfigurationDataList: ");
        __sb.Append(GameConfigurationDataList);
      }
      if (GiftRewardConfigurationDataList != null && __isset.giftRewardConfigurationDataList) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GiftRewardConfigurationDataList: ");
        __sb.Append(GiftRewardConfigurationDataList);
      }
      if (LevelProgressionDataList != null && __isset.levelProgressionDataList) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LevelProgressionDataList: ");
        __sb.Append(LevelProgressionDataList);
      }
      if (ManaDataList != null && __isset.manaDataList) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ManaDataList: ");
        __sb.Append(ManaDataList);
      }
      if (ObjectiveDataList != null && __isset.objectiveDataList) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ObjectiveDataList: ");
        __sb.Append(ObjectiveDataList);
      }
      if (PlaneDataList != null && __isset.planeDataList) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PlaneDataList: ");
        __sb.Append(PlaneDataList);
      }
      if (PlaneswalkerAbilityDataList != null && __isset.planeswalkerAbilityDataList) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PlaneswalkerAbilityDataList: ");
        __sb.Append(PlaneswalkerAbilityDataList);
      }
      if (PlaneswalkerDataList != null && __isset.planeswalkerDataList) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PlaneswalkerDataList: ");
        __sb.Append(PlaneswalkerDataList);
      }
      if (ProductIAPCostDataList != null && __isset.productIAPCostDataList) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ProductIAPCostDataList: ");
        __sb.Append(ProductIAPCostDataList);
      }
      if (ProductStoreDataList != null && __isset.productStoreDataList) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ProductStoreDataList: ");
        __sb.Append(ProductStoreDataList);
      }
      if (ProfileCustomizationItemDataList != null && __isset.profileCustomizationItemDataList) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ProfileCustomizationItemDataList: ");
        __sb.Append(ProfileCustomizationItemDataList);
      }
      if (ProfileProgresssionRewardDataList != null && __isset.profileProgresssionRewardDataList) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ProfileProgresssionRewardDataList: ");
        __sb.Append(ProfileProgresssionRewardDataList);
      }
      if (PromotionDataList != null && __isset.promotionDataList) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PromotionDataList: ");
        __sb.Append(PromotionDataList);
      }
      if (RewardsDataList != null && __isset.rewardsDataList) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RewardsDataList: ");
        __sb.Append(RewardsDataList);
      }
      if (SalvageConversionDataList != null && __isset.salvageConversionDataList) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SalvageConversionDataList: ");
        __sb.Append(SalvageConversionDataList);
      }
      if (SalvageScheduleDataList != null && __isset.salvageScheduleDataList) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SalvageScheduleDataList: ");
        __sb.Append(SalvageScheduleDataList);
      }
      if (SeriesDataList != null && __isset.seriesDataList) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SeriesDataList: ");
        __sb.Append(SeriesDataList);
      }
      if (SplashScreenDataList != null && __isset.splashScreenDataList) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SplashScreenDataList: ");
        __sb.Append(SplashScreenDataList);
      }
      if (StatsDataList != null && __isset.statsDataList) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("StatsDataList: ");
        __sb.Append(StatsDataList);
      }
      if (TeamDisplayDataList != null && __isset.teamDisplayDataList) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TeamDisplayDataList: ");
        __sb.Append(TeamDisplayDataList);
      }
      if (TiersDataList != null && __isset.tiersDataList) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TiersDataList: ");
        __sb.Append(TiersDataList);
      }
      if (VipPlanDataList != null && __isset.vipPlanDataList) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("VipPlanDataList: ");
        __sb.Append(VipPlanDataList);
      }
      if (VipTierDataList != null && __isset.vipTierDataList) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("VipTierDataList: ");
        __sb.Append(VipTierDataList);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

    /// <summary>
    /// Every component of every table
    /// </summary>
    public IEnumerable<IComponent> GetAll()
    {
      if (AbilityDataList != null) { foreach (IComponent component in AbilityDataList) { yield return component; } }
      if (ActivityLogCustomPackDataList != null) { foreach (IComponent component in ActivityLogCustomPackDataList) { yield return component; } }
      if (ActivityLogDailyEventExpiredDataList != null) { foreach (IComponent component in ActivityLogDailyEventExpiredDataList) { yield return component; } }
      if (ActivityLogDailyEventToJoinDataList != null) { foreach (IComponent component in ActivityLogDailyEventToJoinDataList) { yield return component; } }
      if (ActivityLogDailyEventV2ExpiredDataList != null) { foreach (IComponent component in ActivityLogDailyEventV2ExpiredDataList) { yield return component; } }
      if (ActivityLogDailyRewardDataList != null) { foreach (IComponent component in ActivityLogDailyRewardDataList) { yield return component; } }
      if (ActivityLogDateDataList != null) { foreach (IComponent component in ActivityLogDateDataList) { yield return component; } }
      if (ActivityLogEntryDataList != null) { foreach (IComponent component in ActivityLogEntryDataList) { yield return component; } }
      if (ActivityLogMessageDataList != null) { foreach (IComponent component in ActivityLogMessageDataList) { yield return component; } }
      if (ActivityLogResultDataList != null) { foreach (IComponent component in ActivityLogResultDataList) { yield return component; } }
      if (ActivityLogStaticWidgetsDataList != null) { foreach (IComponent component in ActivityLogStaticWidgetsDataList) { yield return component; } }
      if (AnalyticsKeyValueDataList != null) { foreach (IComponent component in AnalyticsKeyValueDataList) { yield return component; } }
      if (BoosterProductDataList != null) { foreach (IComponent component in BoosterProductDataList) { yield return component; } }
      if (BotParameterDataList != null) { foreach (IComponent component in BotParameterDataList) { yield return component; } }
      if (BoxProductDataList != null) { foreach (IComponent component in BoxProductDataList) { yield return component; } }
      if (CardArtDataList != null) { foreach (IComponent component in CardArtDataList) { yield return component; } }
      if (CardConversionDataList != null) { foreach (IComponent component in CardConversionDataList) { yield return component; } }
      if (CardDataList != null) { foreach (IComponent component in CardDataList) { yield return component; } }
      if (CardFamilyDataList != null) { foreach (IComponent component in CardFamilyDataList) { yield return component; } }
      if (CardSetDataList != null) { foreach (IComponent component in CardSetDataList) { yield return component; } }
      if (CardSetGroupDataList != null) { foreach (IComponent component in CardSetGroupDataList) { yield return component; } }
      if (ChapterDataList != null) { foreach (IComponent component in ChapterDataList) { yield return component; } }
      if (DailyRewardsDataList != null) { foreach (IComponent component in DailyRewardsDataList) { yield return component; } }
      if (DeckDataList != null) { foreach (IComponent component in DeckDataList) { yield return component; } }
      if (ElligibilityDataList != null) { foreach (IComponent component in ElligibilityDataList) { yield return component; } }
      if (EncounterDataList != null) { foreach (IComponent component in EncounterDataList) { yield return component; } }
      if (EncounterSpecialRuleDataList != null) { foreach (IComponent component in EncounterSpecialRuleDataList) { yield return component; } }
      if (EncounterTutorialEventDataList != null) { foreach (IComponent component in EncounterTutorialEventDataList) { yield return component; } }
      if (EnumListDataList != null) { foreach (IComponent component in EnumListDataList) { yield return component; } }
      if (EvergreenDataList != null) { foreach (IComponent component in EvergreenDataList) { yield return component; } }
      if (FightingNodeDataList != null) { foreach (IComponent component in FightingNodeDataList) { yield return component; } }
      if (FightingPointsDataList != null) { foreach (IComponent component in FightingPointsDataList) { yield return component; } }
      if (FrontendSalvageDataList != null) { foreach (IComponent component in FrontendSalvageDataList) { yield return component; } }
      if (GameConfigurationDataList != null) { foreach (IComponent component in GameConfigurationDataList) { yield return component; } }
      if (GiftRewardConfigurationDataList != null) { foreach (IComponent component in GiftRewardConfigurationDataList) { yield return component; } }
      if (LevelProgressionDataList != null) { foreach (IComponent component in LevelProgressionDataList) { yield return component; } }
      if (ManaDataList != null) { foreach (IComponent component in ManaDataList) { yield return component; } }
      if (ObjectiveDataList != null) { foreach (IComponent component in ObjectiveDataList) { yield return component; } }
      if (PlaneDataList != null) { foreach (IComponent component in PlaneDataList) { yield return component; } }
      if (PlaneswalkerAbilityDataList != null) { foreach (IComponent component in PlaneswalkerAbilityDataList) { yield return component; } }
      if (PlaneswalkerDataList != null) { foreach (IComponent component in PlaneswalkerDataList) { yield return component; } }
      if (ProductIAPCostDataList != null) { foreach (IComponent component in ProductIAPCostDataList) { yield return component; } }
      if (ProductStoreDataList != null) { foreach (IComponent component in ProductStoreDataList) { yield return component; } }
      if (ProfileCustomizationItemDataList != null) { foreach (IComponent component in ProfileCustomizationItemDataList) { yield return component; } }
      if (ProfileProgresssionRewardDataList != null) { foreach (IComponent component in ProfileProgresssionRewardDataList) { yield return component; } }
      if (PromotionDataList != null) { foreach (IComponent component in PromotionDataList) { yield return component; } }
      if (RewardsDataList != null) { foreach (IComponent component in RewardsDataList) { yield return component; } }
      if (SalvageConversionDataList != null) { foreach (IComponent component in SalvageConversionDataList) { yield return component; } }
      if (SalvageScheduleDataList != null) { foreach (IComponent component in SalvageScheduleDataList) { yield return component; } }
      if (SeriesDataList != null) { foreach (IComponent component in SeriesDataList) { yield return component; } }
      if (SplashScreenDataList != null) { foreach (IComponent component in SplashScreenDataList) { yield return component; } }
      if (StatsDataList != null) { foreach (IComponent component in StatsDataList) { yield return component; } }
      if (TeamDisplayDataList != null) { foreach (IComponent component in TeamDisplayDataList) { yield return component; } }
      if (TiersDataList != null) { foreach (IComponent component in TiersDataList) { yield return component; } }
      if (VipPlanDataList != null) { foreach (IComponent component in VipPlanDataList) { yield return component; } }
      if (VipTierDataList != null) { foreach (IComponent component in VipTierDataList) { yield return component; } }
    }

    /// <summary>
    /// Puts a component in the table of its type
    /// </summary>
    public void Add(IComponent component)
    {
      if (component is AbilityData) { if (AbilityDataList == null) { AbilityDataList = new List<AbilityData>(); } AbilityDataList.Add((AbilityData)component); return; }
      if (component is ActivityLogCustomPackData) { if (ActivityLogCustomPackDataList == null) { ActivityLogCustomPackDataList = new List<ActivityLogCustomPackData>(); } ActivityLogCustomPackDataList.Add((ActivityLogCustomPackData)component); return; }
      if (component is ActivityLogDailyEventExpiredData) { if (ActivityLogDailyEventExpiredDataList == null) { ActivityLogDailyEventExpiredDataList = new List<ActivityLogDailyEventExpiredData>(); } ActivityLogDailyEventExpiredDataList.Add((ActivityLogDailyEventExpiredData)component); return; }
      if (component is ActivityLogDailyEventToJoinData) { if (ActivityLogDailyEventToJoinDataList == null) { ActivityLogDailyEventToJoinDataList = new List<ActivityLogDailyEventToJoinData>(); } ActivityLogDailyEventToJoinDataList.Add((ActivityLogDailyEventToJoinData)component); return; }
      if (component is ActivityLogDailyEventV2ExpiredData) { if (ActivityLogDailyEventV2ExpiredDataList == null) { ActivityLogDailyEventV2ExpiredDataList = new List<ActivityLogDailyEventV2ExpiredData>(); } ActivityLogDailyEventV2ExpiredDataList.Add((ActivityLogDailyEventV2ExpiredData)component); return; }
      if (component is ActivityLogDailyRewardData) { if (ActivityLogDailyRewardDataList == null) { ActivityLogDailyRewardDataList = new List<ActivityLogDailyRewardData>(); } ActivityLogDailyRewardDataList.Add((ActivityLogDailyRewardData)component); return; }
      if (component is ActivityLogDateData) { if (ActivityLogDateDataList == null) { ActivityLogDateDataList = new List<ActivityLogDateData>(); } ActivityLogDateDataList.Add((ActivityLogDateData)component); return; }
      if (component is ActivityLogEntryData) { if (ActivityLogEntryDataList == null) { ActivityLogEntryDataList = new List<ActivityLogEntryData>(); } ActivityLogEntryDataList.Add((ActivityLogEntryData)component); return; }
      if (component is ActivityLogMessageData) { if (ActivityLogMessageDataList == null) { ActivityLogMessageDataList = new List<ActivityLogMessageData>(); } ActivityLogMessageDataList.Add((ActivityLogMessageData)component); return; }
      if (component is ActivityLogResultData) { if (ActivityLogResultDataList == null) { ActivityLogResultDataList = new List<ActivityLogResultData>(); } ActivityLogResultDataList.Add((ActivityLogResultData)component); return; }
      if (component is ActivityLogStaticWidgetsData) { if (ActivityLogStaticWidgetsDataList == null) { ActivityLogStaticWidgetsDataList = new List<ActivityLogStaticWidgetsData>(); } ActivityLogStaticWidgetsDataList.Add((ActivityLogStaticWidgetsData)component); return; }
      if (component is AnalyticsKeyValueData) { if (AnalyticsKeyValueDataList == null) { AnalyticsKeyValueDataList = new List<AnalyticsKeyValueData>(); } AnalyticsKeyValueDataList.Add((AnalyticsKeyValueData)component); return; }
      if (component is BoosterProductData) { if (BoosterProductDataList == null) { BoosterProductDataList = new List<BoosterProductData>(); } BoosterProductDataList.Add((BoosterProductData)component); return; }
      if (component is BotParameterData) { if (BotParameterDataList == null) { BotParameterDataList = new List<BotParameterData>(); } BotParameterDataList.Add((BotParameterData)component); return; }
      if (component is BoxProductData) { if (BoxProductDataList == null) { BoxProductDataList = new List<BoxProductData>(); } BoxProductDataList.Add((BoxProductData)component); return; }
      if (component is CardArtData) { if (CardArtDataList == null) { CardArtDataList = new List<CardArtData>(); } CardArtDataList.Add((CardArtData)component); return; }
      if (component is CardConversionData) { if (CardConversionDataList == null) { CardConversionDataList = new List<CardConversionData>(); } CardConversionDataList.Add((CardConversionData)component); return; }
      if (component is CardData) { if (CardDataList == null) { CardDataList = new List<CardData>(); } CardDataList.Add((CardData)component); return; }
      if (component is CardFamilyData) { if (CardFamilyDataList == null) { CardFamilyDataList = new List<CardFamilyData>(); } CardFamilyDataList.Add((CardFamilyData)component); return; }
      if (component is CardSetData) { if (CardSetDataList == null) { CardSetDataList = new List<CardSetData>(); } CardSetDataList.Add((CardSetData)component); return; }
      if (component is CardSetGroupData) { if (CardSetGroupDataList == null) { CardSetGroupDataList = new List<CardSetGroupData>(); } CardSetGroupDataList.Add((CardSetGroupData)component); return; }
      if (component is ChapterData) { if (ChapterDataList == null) { ChapterDataList = new List<ChapterData>(); } ChapterDataList.Add((ChapterData)component); return; }
      if (component is DailyRewardsData) { if (DailyRewardsDataList == null) { DailyRewardsDataList = new List<DailyRewardsData>(); } DailyRewardsDataList.Add((DailyRewardsData)component); return; }
      if (component is DeckData) { if (DeckDataList == null) { DeckDataList = new List<DeckData>(); } DeckDataList.Add((DeckData)component); return; }
      if (component is ElligibilityData) { if (ElligibilityDataList == null) { ElligibilityDataList = new List<ElligibilityData>(); } ElligibilityDataList.Add((ElligibilityData)component); return; }
      if (component is EncounterData) { if (EncounterDataList == null) { EncounterDataList = new List<EncounterData>(); } EncounterDataList.Add((EncounterData)component); return; }
      if (component is EncounterSpecialRuleData) { if (EncounterSpecialRuleDataList == null) { EncounterSpecialRuleDataList = new List<EncounterSpecialRuleData>(); } EncounterSpecialRuleDataList.Add((EncounterSpecialRuleData)component); return; }
      if (component is EncounterTutorialEventData) { if (EncounterTutorialEventDataList == null) { EncounterTutorialEventDataList = new List<EncounterTutorialEventData>(); } EncounterTutorialEventDataList.Add((EncounterTutorialEventData)component); return; }
      if (component is EnumListData) { if (EnumListDataList == null) { EnumListDataList = new List<EnumListData>(); } EnumListDataList.Add((EnumListData)component); return; }
      if (component is EvergreenData) { if (EvergreenDataList == null) { EvergreenDataList = new List<EvergreenData>(); } EvergreenDataList.Add((EvergreenData)component); return; }
      if (component is FightingNodeData) { if (FightingNodeDataList == null) { FightingNodeDataList = new List<FightingNodeData>(); } FightingNodeDataList.Add((FightingNodeData)component); return; }
      if (component is FightingPointsData) { if (FightingPointsDataList == null) { FightingPointsDataList = new List<FightingPointsData>(); } FightingPointsDataList.Add((FightingPointsData)component); return; }
      if (component is FrontendSalvageData) { if (FrontendSalvageDataList == null) { FrontendSalvageDataList = new List<FrontendSalvageData>(); } FrontendSalvageDataList.Add((FrontendSalvageData)component); return; }
      if (component is GameConfigurationData) { if (GameConfigurationDataList == null) { GameConfigurationDataList = new List<GameConfigurationData>(); } GameConfigurationDataList.Add((GameConfigurationData)component); return; }
      if (component is GiftRewardConfigurationData) { if (GiftRewardConfigurationDataList == null) { GiftRewardConfigurationDataList = new List<GiftRewardConfigurationData>(); } GiftRewardConfigurationDataList.Add((GiftRewardConfigurationData)component); return; }
      if (component is LevelProgressionData) { if (LevelProgressionDataList == null) { LevelProgressionDataList = new List<LevelProgressionData>(); } LevelProgressionDataList.Add((LevelProgressionData)component); return; }
      if (component is ManaData) { if (ManaDataList == null) { ManaDataList = new List<ManaData>(); } ManaDataList.Add((ManaData)component); return; }
      if (component is ObjectiveData) { if (ObjectiveDataList == null) { ObjectiveDataList = new List<ObjectiveData>(); } ObjectiveDataList.Add((ObjectiveData)component); return; }
      if (component is PlaneData) { if (PlaneDataList == null) { PlaneDataList = new List<PlaneData>(); } PlaneDataList.Add((PlaneData)component); return; }
      if (component is PlaneswalkerAbilityData) { if (PlaneswalkerAbilityDataList == null) { PlaneswalkerAbilityDataList = new List<PlaneswalkerAbilityData>(); } PlaneswalkerAbilityDataList.Add((PlaneswalkerAbilityData)component); return; }
      if (component is PlaneswalkerData) { if (PlaneswalkerDataList == null) { PlaneswalkerDataList = new List<PlaneswalkerData>(); } PlaneswalkerDataList.Add((PlaneswalkerData)component); return; }
      if (component is ProductIAPCostData) { if (ProductIAPCostDataList == null) { ProductIAPCostDataList = new List<ProductIAPCostData>(); } ProductIAPCostDataList.Add((ProductIAPCostData)component); return; }
      if (component is ProductStoreData) { if (ProductStoreDataList == null) { ProductStoreDataList = new List<ProductStoreData>(); } ProductStoreDataList.Add((ProductStoreData)component); return; }
      if (component is ProfileCustomizationItemData) { if (ProfileCustomizationItemDataList == null) { ProfileCustomizationItemDataList = new List<ProfileCustomizationItemData>(); } ProfileCustomizationItemDataList.Add((ProfileCustomizationItemData)component); return; }
      if (component is ProfileProgresssionRewardData) { if (ProfileProgresssionRewardDataList == null) { ProfileProgresssionRewardDataList = new List<ProfileProgresssionRewardData>(); } ProfileProgresssionRewardDataList.Add((ProfileProgresssionRewardData)component); return; }
      if (component is PromotionData) { if (PromotionDataList == null) { PromotionDataList = new List<PromotionData>(); } PromotionDataList.Add((PromotionData)component); return; }
      if (component is RewardsData) { if (RewardsDataList == null) { RewardsDataList = new List<RewardsData>(); } RewardsDataList.Add((RewardsData)component); return; }
      if (component is SalvageConversionData) { if (SalvageConversionDataList == null) { SalvageConversionDataList = new List<SalvageConversionData>(); } SalvageConversionDataList.Add((SalvageConversionData)component); return; }
      if (component is SalvageScheduleData) { if (SalvageScheduleDataList == null) { SalvageScheduleDataList = new List<SalvageScheduleData>(); } SalvageScheduleDataList.Add((SalvageScheduleData)component); return; }
      if (component is SeriesData) { if (SeriesDataList == null) { SeriesDataList = new List<SeriesData>(); } SeriesDataList.Add((SeriesData)component); return; }
      if (component is SplashScreenData) { if (SplashScreenDataList == null) { SplashScreenDataList = new List<SplashScreenData>(); } SplashScreenDataList.Add((SplashScreenData)component); return; }
      if (component is StatsData) { if (StatsDataList == null) { StatsDataList = new List<StatsData>(); } StatsDataList.Add((StatsData)component); return; }
      if (component is TeamDisplayData) { if (TeamDisplayDataList == null) { TeamDisplayDataList = new List<TeamDisplayData>(); } TeamDisplayDataList.Add((TeamDisplayData)component); return; }
      if (component is TiersData) { if (TiersDataList == null) { TiersDataList = new List<TiersData>(); } TiersDataList.Add((TiersData)component); return; }
      if (component is VipPlanData) { if (VipPlanDataList == null) { VipPlanDataList = new List<VipPlanData>(); } VipPlanDataList.Add((VipPlanData)component); return; }
      if (component is VipTierData) { if (VipTierDataList == null) { VipTierDataList = new List<VipTierData>(); } VipTierDataList.Add((VipTierData)component); return; }
    }

  }
}
