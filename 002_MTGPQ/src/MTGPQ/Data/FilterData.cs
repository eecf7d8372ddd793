using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Data
{
  [Serializable]
  public class FilterData : TBase, ILocalizationVariableLink
  {
    private ComparisonValue _count;
    private ControlType _controlType;
    private ControlType _ownerType;
    private ControlType _abilityControlType;
    private LocationType _locationType;
    private LocationType _lastLocationType;
    private ManaColorFilterData _manaColorFilter;
    private CardTypeFilterData _cardTypeFilter;
    private CardSubTypeFilterData _cardSubTypeFilter;
    private CardTagFilterData _cardTagFilter;
    private EvergreenTypeFilterData _evergreenTypeFilter;
    private GemFilterData _gemFilter;
    private HistoricFilterType _historicFilterType;
    private BuffedFilterType _buffedFilterType;
    private CardInstanceType _cardInstanceType;
    private ComparisonValue _power;
    private ComparisonValue _toughness;
    private ComparisonValue _convertedCost;
    private ComparisonValue _convertedCostRemaining;
    private ComparisonValue _convertedCostAccumulated;
    private ComparisonValue _numberOfReinforcements;
    private ComparisonValue _counters;
    private ComparisonValue _colorsCount;
    private ComparisonValue _cardOrder;
    private ActionVariableCount _variableCount;
    private int _variableCountMultiplier;
    private MultiplierType _multiplierType;
    private ClampVariableData _clampVariableData;
    private bool _useBaseStatsComparison;
    private bool _excludeSelf;
    private bool _extraBoolValue;
    private bool _onlyShowDistinctCards;
    private string _cardId;
    private string _ignoreCardId;
    private List<string> _sortParams;
    private int _abilityTag;
    private List<LocalizationVarLinkData> _localizationVarLink;

    public ComparisonValue Count
    {
      get
      {
        return _count;
      }
      set
      {
        __isset.count = true;
        this._count = value;
      }
    }

    public ControlType ControlType
    {
      get
      {
        return _controlType;
      }
      set
      {
        __isset.controlType = true;
        this._controlType = value;
      }
    }

    public ControlType OwnerType
    {
      get
      {
        return _ownerType;
      }
      set
      {
        __isset.ownerType = true;
        this._ownerType = value;
      }
    }

    public ControlType AbilityControlType
    {
      get
      {
        return _abilityControlType;
      }
      set
      {
        __isset.abilityControlType = true;
        this._abilityControlType = value;
      }
    }

    public LocationType LocationType
    {
      get
      {
        return _locationType;
      }
      set
      {
        __isset.locationType = true;
        this._locationType = value;
      }
    }

    public LocationType LastLocationType
    {
      get
      {
        return _lastLocationType;
      }
      set
      {
        __isset.lastLocationType = true;
        this._lastLocationType = value;
      }
    }

    public ManaColorFilterData ManaColorFilter
    {
      get
      {
        return _manaColorFilter;
      }
      set
      {
        __isset.manaColorFilter = true;
        this._manaColorFilter = value;
      }
    }

    public CardTypeFilterData CardTypeFilter
    {
      get
      {
        return _cardTypeFilter;
      }
      set
      {
        __isset.cardTypeFilter = true;
        this._cardTypeFilter = value;
      }
    }

    public CardSubTypeFilterData CardSubTypeFilter
    {
      get
      {
        return _cardSubTypeFilter;
      }
      set
      {
        __isset.cardSubTypeFilter = true;
        this._cardSubTypeFilter = value;
      }
    }

    public CardTagFilterData CardTagFilter
    {
      get
      {
        return _cardTagFilter;
      }
      set
      {
        __isset.cardTagFilter = true;
        this._cardTagFilter = value;
      }
    }

    public EvergreenTypeFilterData EvergreenTypeFilter
    {
      get
      {
        return _evergreenTypeFilter;
      }
      set
      {
        __isset.evergreenTypeFilter = true;
        this._evergreenTypeFilter = value;
      }
    }

    public GemFilterData GemFilter
    {
      get
      {
        return _gemFilter;
      }
      set
      {
        __isset.gemFilter = true;
        this._gemFilter = value;
      }
    }

    public HistoricFilterType HistoricFilterType
    {
      get
      {
        return _historicFilterType;
      }
      set
      {
        __isset.historicFilterType = true;
        this._historicFilterType = value;
      }
    }

    public BuffedFilterType BuffedFilterType
    {
      get
      {
        return _buffedFilterType;
      }
      set
      {
        __isset.buffedFilterType = true;
        this._buffedFilterType = value;
      }
    }

    public CardInstanceType CardInstanceType
    {
      get
      {
        return _cardInstanceType;
      }
      set
      {
        __isset.cardInstanceType = true;
        this._cardInstanceType = value;
      }
    }

    public ComparisonValue Power
    {
      get
      {
        return _power;
      }
      set
      {
        __isset.power = true;
        this._power = value;
      }
    }

    public ComparisonValue Toughness
    {
      get
      {
        return _toughness;
      }
      set
      {
        __isset.toughness = true;
        this._toughness = value;
      }
    }

    public ComparisonValue ConvertedCost
    {
      get
      {
        return _convertedCost;
      }
      set
      {
        __isset.convertedCost = true;
        this._convertedCost = value;
      }
    }

    public ComparisonValue ConvertedCostRemaining
    {
      get
      {
        return _convertedCostRemaining;
      }
      set
      {
        __isset.convertedCostRemaining = true;
        this._convertedCostRemaining = value;
      }
    }

    public ComparisonValue ConvertedCostAccumulated
    {
      get
      {
        return _convertedCostAccumulated;
      }
      set
      {
        __isset.convertedCostAccumulated = true;
        this._convertedCostAccumulated = value;
      }
    }

    public ComparisonValue NumberOfReinforcements
    {
      get
      {
        return _numberOfReinforcements;
      }
      set
      {
        __isset.numberOfReinforcements = true;
        this._numberOfReinforcements = value;
      }
    }

    public ComparisonValue Counters
    {
      get
      {
        return _counters;
      }
      set
      {
        __isset.counters = true;
        this._counters = value;
      }
    }

    public ComparisonValue ColorsCount
    {
      get
      {
        return _colorsCount;
      }
      set
      {
        __isset.colorsCount = true;
        this._colorsCount = value;
      }
    }

    public ComparisonValue CardOrder
    {
      get
      {
        return _cardOrder;
      }
      set
      {
        __isset.cardOrder = true;
        this._cardOrder = value;
      }
    }

    public ActionVariableCount VariableCount
    {
      get
      {
        return _variableCount;
      }
      set
      {
        __isset.variableCount = true;
        this._variableCount = value;
      }
    }

    public int VariableCountMultiplier
    {
      get
      {
        return _variableCountMultiplier;
      }
      set
      {
        __isset.variableCountMultiplier = true;
        this._variableCountMultiplier = value;
      }
    }

    public MultiplierType MultiplierType
    {
      get
      {
        return _multiplierType;
      }
      set
      {
        __isset.multiplierType = true;
        this._multiplierType = value;
      }
    }

    public ClampVariableData ClampVariableData
    {
      get
      {
        return _clampVariableData;
      }
      set
      {
        __isset.clampVariableData = true;
        this._clampVariableData = value;
      }
    }

    public bool UseBaseStatsComparison
    {
      get
      {
        return _useBaseStatsComparison;
      }
      set
      {
        __isset.useBaseStatsComparison = true;
        this._useBaseStatsComparison = value;
      }
    }

    public bool ExcludeSelf
    {
      get
      {
        return _excludeSelf;
      }
      set
      {
        __isset.excludeSelf = true;
        this._excludeSelf = value;
      }
    }

    public bool ExtraBoolValue
    {
      get
      {
        return _extraBoolValue;
      }
      set
      {
        __isset.extraBoolValue = true;
        this._extraBoolValue = value;
      }
    }

    public bool OnlyShowDistinctCards
    {
      get
      {
        return _onlyShowDistinctCards;
      }
      set
      {
        __isset.onlyShowDistinctCards = true;
        this._onlyShowDistinctCards = value;
      }
    }

    public string CardId
    {
      get
      {
        return _cardId;
      }
      set
      {
        __isset.cardId = true;
        this._cardId = value;
      }
    }

    public string IgnoreCardId
    {
      get
      {
        return _ignoreCardId;
      }
      set
      {
        __isset.ignoreCardId = true;
        this._ignoreCardId = value;
      }
    }

    public List<string> SortParams
    {
      get
      {
        return _sortParams;
      }
      set
      {
        __isset.sortParams = true;
        this._sortParams = value;
      }
    }

    public int AbilityTag
    {
      get
      {
        return _abilityTag;
      }
      set
      {
        __isset.abilityTag = true;
        this._abilityTag = value;
      }
    }

    public List<LocalizationVarLinkData> LocalizationVarLink
    {
      get
      {
        return _localizationVarLink;
      }
      set
      {
        __isset.localizationVarLink = true;
        this._localizationVarLink = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool count;
      public bool controlType;
      public bool ownerType;
      public bool abilityControlType;
      public bool locationType;
      public bool lastLocationType;
      public bool manaColorFilter;
      public bool cardTypeFilter;
      public bool cardSubTypeFilter;
      public bool cardTagFilter;
      public bool evergreenTypeFilter;
      public bool gemFilter;
      public bool historicFilterType;
      public bool buffedFilterType;
      public bool cardInstanceType;
      public bool power;
      public bool toughness;
      public bool convertedCost;
      public bool convertedCostRemaining;
      public bool convertedCostAccumulated;
      public bool numberOfReinforcements;
      public bool counters;
      public bool colorsCount;
      public bool cardOrder;
      public bool variableCount;
      public bool variableCountMultiplier;
      public bool multiplierType;
      public bool clampVariableData;
      public bool useBaseStatsComparison;
      public bool excludeSelf;
      public bool extraBoolValue;
      public bool onlyShowDistinctCards;
      public bool cardId;
      public bool ignoreCardId;
      public bool sortParams;
      public bool abilityTag;
      public bool localizationVarLink;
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
            if (field.Type == TType.Struct) {
              Count = new ComparisonValue();
              Count.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              ControlType = (ControlType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              OwnerType = (ControlType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              AbilityControlType = (ControlType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              LocationType = (LocationType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
              LastLocationType = (LocationType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Struct) {
              ManaColorFilter = new ManaColorFilterData();
              ManaColorFilter.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.Struct) {
              CardTypeFilter = new CardTypeFilterData();
              CardTypeFilter.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.Struct) {
              CardSubTypeFilter = new CardSubTypeFilterData();
              CardSubTypeFilter.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.Struct) {
              CardTagFilter = new CardTagFilterData();
              CardTagFilter.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.Struct) {
              EvergreenTypeFilter = new EvergreenTypeFilterData();
              EvergreenTypeFilter.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.Struct) {
              GemFilter = new GemFilterData();
              GemFilter.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.I32) {
              HistoricFilterType = (HistoricFilterType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.I32) {
              BuffedFilterType = (BuffedFilterType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == TType.I32) {
              CardInstanceType = (CardInstanceType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == TType.Struct) {
              Power = new ComparisonValue();
              Power.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == TType.Struct) {
              Toughness = new ComparisonValue();
              Toughness.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            if (field.Type == TType.Struct) {
              ConvertedCost = new ComparisonValue();
              ConvertedCost.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 19:
            if (field.Type == TType.Struct) {
              ConvertedCostRemaining = new ComparisonValue();
              ConvertedCostRemaining.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 20:
            if (field.Type == TType.Struct) {
              ConvertedCostAccumulated = new ComparisonValue();
              ConvertedCostAccumulated.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 21:
            if (field.Type == TType.Struct) {
              NumberOfReinforcements = new ComparisonValue();
              NumberOfReinforcements.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 22:
            if (field.Type == TType.Struct) {
              Counters = new ComparisonValue();
              Counters.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 23:
            if (field.Type == TType.Struct) {
              ColorsCount = new ComparisonValue();
              ColorsCount.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 24:
            if (field.Type == TType.Struct) {
              CardOrder = new ComparisonValue();
              CardOrder.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 25:
            if (field.Type == TType.I32) {
              VariableCount = (ActionVariableCount)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 26:
            if (field.Type == TType.I32) {
              VariableCountMultiplier = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 27:
            if (field.Type == TType.I32) {
              MultiplierType = (MultiplierType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 28:
            if (field.Type == TType.Struct) {
              ClampVariableData = new ClampVariableData();
              ClampVariableData.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 29:
            if (field.Type == TType.Bool) {
              UseBaseStatsComparison = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 30:
            if (field.Type == TType.Bool) {
              ExcludeSelf = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 31:
            if (field.Type == TType.Bool) {
              ExtraBoolValue = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 32:
            if (field.Type == TType.Bool) {
              OnlyShowDistinctCards = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 33:
            if (field.Type == TType.String) {
              CardId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 34:
            if (field.Type == TType.String) {
              IgnoreCardId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 35:
            if (field.Type == TType.List) {
              {
                SortParams = new List<string>();
                TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  string _elem2;
                  _elem2 = iprot.ReadString();
                  SortParams.Add(_elem2);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 36:
            if (field.Type == TType.I32) {
              AbilityTag = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 37:
            if (field.Type == TType.List) {
              {
                LocalizationVarLink = new List<LocalizationVarLinkData>();
                TList _list3 = iprot.ReadListBegin();
                for( int _i4 = 0; _i4 < _list3.Count; ++_i4)
                {
                  LocalizationVarLinkData _elem5;
                  _elem5 = new LocalizationVarLinkData();
                  _elem5.Read(iprot);
                  LocalizationVarLink.Add(_elem5);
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
      TStruct struc = new TStruct("FilterData");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Count != null && (__isset.count || forceIsSet)) {
        field.Name = "count";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Count.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.controlType || forceIsSet) {
        field.Name = "controlType";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)ControlType);
        oprot.WriteFieldEnd();
      }
      if (__isset.ownerType || forceIsSet) {
        field.Name = "ownerType";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)OwnerType);
        oprot.WriteFieldEnd();
      }
      if (__isset.abilityControlType || forceIsSet) {
        field.Name = "abilityControlType";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)AbilityControlType);
        oprot.WriteFieldEnd();
      }
      if (__isset.locationType || forceIsSet) {
        field.Name = "locationType";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)LocationType);
        oprot.WriteFieldEnd();
      }
      if (__isset.lastLocationType || forceIsSet) {
        field.Name = "lastLocationType";
        field.Type = TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)LastLocationType);
        oprot.WriteFieldEnd();
      }
      if (ManaColorFilter != null && (__isset.manaColorFilter || forceIsSet)) {
        field.Name = "manaColorFilter";
        field.Type = TType.Struct;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        ManaColorFilter.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (CardTypeFilter != null && (__isset.cardTypeFilter || forceIsSet)) {
        field.Name = "cardTypeFilter";
        field.Type = TType.Struct;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        CardTypeFilter.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (CardSubTypeFilter != null && (__isset.cardSubTypeFilter || forceIsSet)) {
        field.Name = "cardSubTypeFilter";
        field.Type = TType.Struct;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        CardSubTypeFilter.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (CardTagFilter != null && (__isset.cardTagFilter || forceIsSet)) {
        field.Name = "cardTagFilter";
        field.Type = TType.Struct;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        CardTagFilter.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (EvergreenTypeFilter != null && (__isset.evergreenTypeFilter || forceIsSet)) {
        field.Name = "evergreenTypeFilter";
        field.Type = TType.Struct;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        EvergreenTypeFilter.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (GemFilter != null && (__isset.gemFilter || forceIsSet)) {
        field.Name = "gemFilter";
        field.Type = TType.Struct;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        GemFilter.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.historicFilterType || forceIsSet) {
        field.Name = "historicFilterType";
        field.Type = TType.I32;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)HistoricFilterType);
        oprot.WriteFieldEnd();
      }
      if (__isset.buffedFilterType || forceIsSet) {
        field.Name = "buffedFilterType";
        field.Type = TType.I32;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)BuffedFilterType);
        oprot.WriteFieldEnd();
      }
      if (__isset.cardInstanceType || forceIsSet) {
        field.Name = "cardInstanceType";
        field.Type = TType.I32;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)CardInstanceType);
        oprot.WriteFieldEnd();
      }
      if (Power != null && (__isset.power || forceIsSet)) {
        field.Name = "power";
        field.Type = TType.Struct;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        Power.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Toughness != null && (__isset.toughness || forceIsSet)) {
        field.Name = "toughness";
        field.Type = TType.Struct;
        field.ID = 17;
        oprot.WriteFieldBegin(field);
        Toughness.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ConvertedCost != null && (__isset.convertedCost || forceIsSet)) {
        field.Name = "convertedCost";
        field.Type = TType.Struct;
        field.ID = 18;
        oprot.WriteFieldBegin(field);
        ConvertedCost.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ConvertedCostRemaining != null && (__isset.convertedCostRemaining || forceIsSet)) {
        field.Name = "convertedCostRemaining";
        field.Type = TType.Struct;
        field.ID = 19;
        oprot.WriteFieldBegin(field);
        ConvertedCostRemaining.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ConvertedCostAccumulated != null && (__isset.convertedCostAccumulated || forceIsSet)) {
        field.Name = "convertedCostAccumulated";
        field.Type = TType.Struct;
        field.ID = 20;
        oprot.WriteFieldBegin(field);
        ConvertedCostAccumulated.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (NumberOfReinforcements != null && (__isset.numberOfReinforcements || forceIsSet)) {
        field.Name = "numberOfReinforcements";
        field.Type = TType.Struct;
        field.ID = 21;
        oprot.WriteFieldBegin(field);
        NumberOfReinforcements.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Counters != null && (__isset.counters || forceIsSet)) {
        field.Name = "counters";
        field.Type = TType.Struct;
        field.ID = 22;
        oprot.WriteFieldBegin(field);
        Counters.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ColorsCount != null && (__isset.colorsCount || forceIsSet)) {
        field.Name = "colorsCount";
        field.Type = TType.Struct;
        field.ID = 23;
        oprot.WriteFieldBegin(field);
        ColorsCount.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (CardOrder != null && (__isset.cardOrder || forceIsSet)) {
        field.Name = "cardOrder";
        field.Type = TType.Struct;
        field.ID = 24;
        oprot.WriteFieldBegin(field);
        CardOrder.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.variableCount || forceIsSet) {
        field.Name = "variableCount";
        field.Type = TType.I32;
        field.ID = 25;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)VariableCount);
        oprot.WriteFieldEnd();
      }
      if (__isset.variableCountMultiplier || forceIsSet) {
        field.Name = "variableCountMultiplier";
        field.Type = TType.I32;
        field.ID = 26;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(VariableCountMultiplier);
        oprot.WriteFieldEnd();
      }
      if (__isset.multiplierType || forceIsSet) {
        field.Name = "multiplierType";
        field.Type = TType.I32;
        field.ID = 27;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)MultiplierType);
        oprot.WriteFieldEnd();
      }
      if (ClampVariableData != null && (__isset.clampVariableData || forceIsSet)) {
        field.Name = "clampVariableData";
        field.Type = TType.Struct;
        field.ID = 28;
        oprot.WriteFieldBegin(field);
        ClampVariableData.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.useBaseStatsComparison || forceIsSet) {
        field.Name = "useBaseStatsComparison";
        field.Type = TType.Bool;
        field.ID = 29;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(UseBaseStatsComparison);
        oprot.WriteFieldEnd();
      }
      if (__isset.excludeSelf || forceIsSet) {
        field.Name = "excludeSelf";
        field.Type = TType.Bool;
        field.ID = 30;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(ExcludeSelf);
        oprot.WriteFieldEnd();
      }
      if (__isset.extraBoolValue || forceIsSet) {
        field.Name = "extraBoolValue";
        field.Type = TType.Bool;
        field.ID = 31;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(ExtraBoolValue);
        oprot.WriteFieldEnd();
      }
      if (__isset.onlyShowDistinctCards || forceIsSet) {
        field.Name = "onlyShowDistinctCards";
        field.Type = TType.Bool;
        field.ID = 32;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(OnlyShowDistinctCards);
        oprot.WriteFieldEnd();
      }
      if (CardId != null && (__isset.cardId || forceIsSet)) {
        field.Name = "cardId";
        field.Type = TType.String;
        field.ID = 33;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(CardId);
        oprot.WriteFieldEnd();
      }
      if (IgnoreCardId != null && (__isset.ignoreCardId || forceIsSet)) {
        field.Name = "ignoreCardId";
        field.Type = TType.String;
        field.ID = 34;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(IgnoreCardId);
        oprot.WriteFieldEnd();
      }
      if (SortParams != null && (__isset.sortParams || forceIsSet)) {
        field.Name = "sortParams";
        field.Type = TType.List;
        field.ID = 35;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, SortParams.Count));
          foreach (string _iter6 in SortParams)
          {
            oprot.WriteString(_iter6);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.abilityTag || forceIsSet) {
        field.Name = "abilityTag";
        field.Type = TType.I32;
        field.ID = 36;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(AbilityTag);
        oprot.WriteFieldEnd();
      }
      if (LocalizationVarLink != null && (__isset.localizationVarLink || forceIsSet)) {
        field.Name = "localizationVarLink";
        field.Type = TType.List;
        field.ID = 37;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, LocalizationVarLink.Count));
          foreach (LocalizationVarLinkData _iter7 in LocalizationVarLink)
          {
            _iter7.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("FilterData(");
      bool __first = true;
      if (Count != null && __isset.count) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Count: ");
        __sb.Append(Count== null ? "<null>" : Count.ToString());
      }
      if (__isset.controlType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ControlType: ");
        __sb.Append(ControlType);
      }
      if (__isset.ownerType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("OwnerType: ");
        __sb.Append(OwnerType);
      }
      if (__isset.abilityControlType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AbilityControlType: ");
        __sb.Append(AbilityControlType);
      }
      if (__isset.locationType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LocationType: ");
        __sb.Append(LocationType);
      }
      if (__isset.lastLocationType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LastLocationType: ");
        __sb.Append(LastLocationType);
      }
      if (ManaColorFilter != null && __isset.manaColorFilter) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ManaColorFilter: ");
        __sb.Append(ManaColorFilter== null ? "<null>" : ManaColorFilter.ToString());
      }
      if (CardTypeFilter != null && __isset.cardTypeFilter) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CardTypeFilter: ");
        __sb.Append(CardTypeFilter== null ? "<null>" : CardTypeFilter.ToString());
      }
      if (CardSubTypeFilter != null && __isset.cardSubTypeFilter) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CardSubTypeFilter: ");
        __sb.Append(CardSubTypeFilter== null ? "<null>" : CardSubTypeFilter.ToString());
      }
      if (CardTagFilter != null && __isset.cardTagFilter) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CardTagFilter: ");
        __sb.Append(CardTagFilter== null ? "<null>" : CardTagFilter.ToString());
      }
      if (EvergreenTypeFilter != null && __isset.evergreenTypeFilter) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EvergreenTypeFilter: ");
        __sb.Append(EvergreenTypeFilter== null ? "<null>" : EvergreenTypeFilter.ToString());
      }
      if (GemFilter != null && __isset.gemFilter) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GemFilter: ");
        __sb.Append(GemFilter== null ? "<null>" : GemFilter.ToString());
      }
      if (__isset.historicFilterType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("HistoricFilterType: ");
        __sb.Append(HistoricFilterType);
      }
      if (__isset.buffedFilterType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BuffedFilterType: ");
        __sb.Append(BuffedFilterType);
      }
      if (__isset.cardInstanceType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CardInstanceType: ");
        __sb.Append(CardInstanceType);
      }
      if (Power != null && __isset.power) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Power: ");
        __sb.Append(Power== null ? "<null>" : Power.ToString());
      }
      if (Toughness != null && __isset.toughness) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Toughness: ");
        __sb.Append(Toughness== null ? "<null>" : Toughness.ToString());
      }
      if (ConvertedCost != null && __isset.convertedCost) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ConvertedCost: ");
        __sb.Append(ConvertedCost== null ? "<null>" : ConvertedCost.ToString());
      }
      if (ConvertedCostRemaining != null && __isset.convertedCostRemaining) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ConvertedCostRemaining: ");
        __sb.Append(ConvertedCostRemaining== null ? "<null>" : ConvertedCostRemaining.ToString());
      }
      if (ConvertedCostAccumulated != null && __isset.convertedCostAccumulated) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ConvertedCostAccumulated: ");
        __sb.Append(ConvertedCostAccumulated== null ? "<null>" : ConvertedCostAccumulated.ToString());
      }
      if (NumberOfReinforcements != null && __isset.numberOfReinforcements) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("NumberOfReinforcements: ");
        __sb.Append(NumberOfReinforcements== null ? "<null>" : NumberOfReinforcements.ToString());
      }
      if (Counters != null && __isset.counters) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Counters: ");
        __sb.Append(Counters== null ? "<null>" : Counters.ToString());
      }
      if (ColorsCount != null && __isset.colorsCount) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ColorsCount: ");
        __sb.Append(ColorsCount== null ? "<null>" : ColorsCount.ToString());
      }
      if (CardOrder != null && __isset.cardOrder) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CardOrder: ");
        __sb.Append(CardOrder== null ? "<null>" : CardOrder.ToString());
      }
      if (__isset.variableCount) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("VariableCount: ");
        __sb.Append(VariableCount);
      }
      if (__isset.variableCountMultiplier) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("VariableCountMultiplier: ");
        __sb.Append(VariableCountMultiplier);
      }
      if (__isset.multiplierType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MultiplierType: ");
        __sb.Append(MultiplierType);
      }
      if (ClampVariableData != null && __isset.clampVariableData) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ClampVariableData: ");
        __sb.Append(ClampVariableData== null ? "<null>" : ClampVariableData.ToString());
      }
      if (__isset.useBaseStatsComparison) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UseBaseStatsComparison: ");
        __sb.Append(UseBaseStatsComparison);
      }
      if (__isset.excludeSelf) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ExcludeSelf: ");
        __sb.Append(ExcludeSelf);
      }
      if (__isset.extraBoolValue) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ExtraBoolValue: ");
        __sb.Append(ExtraBoolValue);
      }
      if (__isset.onlyShowDistinctCards) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("OnlyShowDistinctCards: ");
        __sb.Append(OnlyShowDistinctCards);
      }
      if (CardId != null && __isset.cardId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CardId: ");
        __sb.Append(CardId);
      }
      if (IgnoreCardId != null && __isset.ignoreCardId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("IgnoreCardId: ");
        __sb.Append(IgnoreCardId);
      }
      if (SortParams != null && __isset.sortParams) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SortParams: ");
        __sb.Append(SortParams);
      }
      if (__isset.abilityTag) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AbilityTag: ");
        __sb.Append(AbilityTag);
      }
      if (LocalizationVarLink != null && __isset.localizationVarLink) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LocalizationVarLink: ");
        __sb.Append(LocalizationVarLink);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

    public AbilityTagType GetAbilityTag()
    {
      return (AbilityTagType)AbilityTag;
    }

  }
}
