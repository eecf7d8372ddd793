using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Data
{
  [Serializable]
  public class ActionData : TBase, ILocalizationVariableLink
  {
    private ActionType _actionType;
    private TargetType _targetType;
    private FilterData _targetFilter;
    private FilterData _targetFilterAdditive;
    private FilterData _actionFilter;
    private FilterData _additionalFilter;
    private List<ConditionData> _conditions;
    private bool _hasOptionalConditions;
    private int _count;
    private ActionVariableCount _variableCount;
    private int _variableCountMultiplier;
    private MultiplierType _multiplierType;
    private ClampVariableData _clampVariableData;
    private VariableCountData _variableCountData;
    private int _power;
    private int _toughness;
    private ActionVariableCount _variablePower;
    private int _variablePowerMultiplier;
    private VariableCountData _variablePowerData;
    private ActionVariableCount _variableToughness;
    private int _variableToughnessMultiplier;
    private VariableCountData _variableToughnessData;
    private DurationType _durationType;
    private int _numTurnsDuration;
    private LocationType _locationType;
    private StackPosition _positionInStack;
    private EvergreenType _evergreenType;
    private EvergreenTypeFilterData _evergreenFilter;
    private CardSubType _subType;
    private List<CardSubType> _subTypeTargets;
    private bool _extraBoolValue;
    private short _extraBoolBitwise;
    private bool _forcedAction;
    private bool _reverseEffect;
    private bool _effectIsStackable;
    private bool _destroyEffectWithCard;
    private bool _destroyEffectConditionFail;
    private bool _keepReinforcements;
    private int _maxKeepReinforcementsCount;
    private bool _executeOnTakeDamage;
    private bool _trampleEffect;
    private bool _triggerDraw;
    private bool _dontActivateEnterBattlefield;
    private bool _showCastConfirmationPopup;
    private string _contextString;
    private List<ActionData> _contextData;
    private string _customAbilityName;
    private string _cardDescriptionStringPattern;
    private TargetPriority _targetPriority;
    private ActionConsiderationType _actionConsiderationType;
    private string _targetResolver;
    private List<TargetResolverParameter> _targetResolverParameters;
    private AdditionalTriggerType _additionalTriggerType;
    private ReplacementTriggerType _replacementTriggerType;
    private List<ActionData> _additionalActions;
    private bool _hasMatchBonusLimit;
    private int _matchBonusLimit;
    private List<LocalizationVarLinkData> _localizationVarLink;

    public ActionType ActionType
    {
      get
      {
        return _actionType;
      }
      set
      {
        __isset.actionType = true;
        this._actionType = value;
      }
    }

    public TargetType TargetType
    {
      get
      {
        return _targetType;
      }
      set
      {
        __isset.targetType = true;
        this._targetType = value;
      }
    }

    public FilterData TargetFilter
    {
      get
      {
        return _targetFilter;
      }
      set
      {
        __isset.targetFilter = true;
        this._targetFilter = value;
      }
    }

    public FilterData TargetFilterAdditive
    {
      get
      {
        return _targetFilterAdditive;
      }
      set
      {
        __isset.targetFilterAdditive = true;
        this._targetFilterAdditive = value;
      }
    }

    public FilterData ActionFilter
    {
      get
      {
        return _actionFilter;
      }
      set
      {
        __isset.actionFilter = true;
        this._actionFilter = value;
      }
    }

    public FilterData AdditionalFilter
    {
      get
      {
        return _additionalFilter;
      }
      set
      {
        __isset.additionalFilter = true;
        this._additionalFilter = value;
      }
    }

    public List<ConditionData> Conditions
    {
      get
      {
        return _conditions;
      }
      set
      {
        __isset.conditions = true;
        this._conditions = value;
      }
    }

    public bool HasOptionalConditions
    {
      get
      {
        return _hasOptionalConditions;
      }
      set
      {
        __isset.hasOptionalConditions = true;
        this._hasOptionalConditions = value;
      }
    }

    public int Count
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

    public VariableCountData VariableCountData
    {
      get
      {
        return _variableCountData;
      }
      set
      {
        __isset.variableCountData = true;
        this._variableCountData = value;
      }
    }

    public int Power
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

    public int Toughness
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

    public ActionVariableCount VariablePower
    {
      get
      {
        return _variablePower;
      }
      set
      {
        __isset.variablePower = true;
        this._variablePower = value;
      }
    }

    public int VariablePowerMultiplier
    {
      get
      {
        return _variablePowerMultiplier;
      }
      set
      {
        __isset.variablePowerMultiplier = true;
        this._variablePowerMultiplier = value;
      }
    }

    public VariableCountData VariablePowerData
    {
      get
      {
        return _variablePowerData;
      }
      set
      {
        __isset.variablePowerData = true;
        this._variablePowerData = value;
      }
    }

    public ActionVariableCount VariableToughness
    {
      get
      {
        return _variableToughness;
      }
      set
      {
        __isset.variableToughness = true;
        this._variableToughness = value;
      }
    }

    public int VariableToughnessMultiplier
    {
      get
      {
        return _variableToughnessMultiplier;
      }
      set
      {
        __isset.variableToughnessMultiplier = true;
        this._variableToughnessMultiplier = value;
      }
    }

    public VariableCountData VariableToughnessData
    {
      get
      {
        return _variableToughnessData;
      }
      set
      {
        __isset.variableToughnessData = true;
        this._variableToughnessData = value;
      }
    }

    public DurationType DurationType
    {
      get
      {
        return _durationType;
      }
      set
      {
        __isset.durationType = true;
        this._durationType = value;
      }
    }

    public int NumTurnsDuration
    {
      get
      {
        return _numTurnsDuration;
      }
      set
      {
        __isset.numTurnsDuration = true;
        this._numTurnsDuration = value;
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

    public StackPosition PositionInStack
    {
      get
      {
        return _positionInStack;
      }
      set
      {
        __isset.positionInStack = true;
        this._positionInStack = value;
      }
    }

    public EvergreenType EvergreenType
    {
      get
      {
        return _evergreenType;
      }
      set
      {
        __isset.evergreenType = true;
        this._evergreenType = value;
      }
    }

    public EvergreenTypeFilterData EvergreenFilter
    {
      get
      {
        return _evergreenFilter;
      }
      set
      {
        __isset.evergreenFilter = true;
        this._evergreenFilter = value;
      }
    }

    public CardSubType SubType
    {
      get
      {
        return _subType;
      }
      set
      {
        __isset.subType = true;
        this._subType = value;
      }
    }

    public List<CardSubType> SubTypeTargets
    {
      get
      {
        return _subTypeTargets;
      }
      set
      {
        __isset.subTypeTargets = true;
        this._subTypeTargets = value;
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

    public short ExtraBoolBitwise
    {
      get
      {
        return _extraBoolBitwise;
      }
      set
      {
        __isset.extraBoolBitwise = true;
        this._extraBoolBitwise = value;
      }
    }

    public bool ForcedAction
    {
      get
      {
        return _forcedAction;
      }
      set
      {
        __isset.forcedAction = true;
        this._forcedAction = value;
      }
    }

    public bool ReverseEffect
    {
      get
      {
        return _reverseEffect;
      }
      set
      {
        __isset.reverseEffect = true;
        this._reverseEffect = value;
      }
    }

    public bool EffectIsStackable
    {
      get
      {
        return _effectIsStackable;
      }
      set
      {
        __isset.effectIsStackable = true;
        this._effectIsStackable = value;
      }
    }

    public bool DestroyEffectWithCard
    {
      get
      {
        return _destroyEffectWithCard;
      }
      set
      {
        __isset.destroyEffectWithCard = true;
        this._destroyEffectWithCard = value;
      }
    }

    public bool DestroyEffectConditionFail
    {
      get
      {
        return _destroyEffectConditionFail;
      }
      set
      {
        __isset.destroyEffectConditionFail = true;
        this._destroyEffectConditionFail = value;
      }
    }

    public bool KeepReinforcements
    {
      get
      {
        return _keepReinforcements;
      }
      set
      {
        __isset.keepReinforcements = true;
        this._keepReinforcements = value;
      }
    }

    public int MaxKeepReinforcementsCount
    {
      get
      {
        return _maxKeepReinforcementsCount;
      }
      set
      {
        __isset.maxKeepReinforcementsCount = true;
        this._maxKeepReinforcementsCount = value;
      }
    }

    public bool ExecuteOnTakeDamage
    {
      get
      {
        return _executeOnTakeDamage;
      }
      set
      {
        __isset.executeOnTakeDamage = true;
        this._executeOnTakeDamage = value;
      }
    }

    public bool TrampleEffect
    {
      get
      {
        return _trampleEffect;
      }
      set
      {
        __isset.trampleEffect = true;
        this._trampleEffect = value;
      }
    }

    public bool TriggerDraw
    {
      get
      {
        return _triggerDraw;
      }
      set
      {
        __isset.triggerDraw = true;
        this._triggerDraw = value;
      }
    }

    public bool DontActivateEnterBattlefield
    {
      get
      {
        return _dontActivateEnterBattlefield;
      }
      set
      {
        __isset.dontActivateEnterBattlefield = true;
        this._dontActivateEnterBattlefield = value;
      }
    }

    public bool ShowCastConfirmationPopup
    {
      get
      {
        return _showCastConfirmationPopup;
      }
      set
      {
        __isset.showCastConfirmationPopup = true;
        this._showCastConfirmationPopup = value;
      }
    }

    public string ContextString
    {
      get
      {
        return _contextString;
      }
      set
      {
        __isset.contextString = true;
        this._contextString = value;
      }
    }

    public List<ActionData> ContextData
    {
      get
      {
        return _contextData;
      }
      set
      {
        __isset.contextData = true;
        this._contextData = value;
      }
    }

    public string CustomAbilityName
    {
      get
      {
        return _customAbilityName;
      }
      set
      {
        __isset.customAbilityName = true;
        this._customAbilityName = value;
      }
    }

    public string CardDescriptionStringPattern
    {
      get
      {
        return _cardDescriptionStringPattern;
      }
      set
      {
        __isset.cardDescriptionStringPattern = true;
        this._cardDescriptionStringPattern = value;
      }
    }

    public TargetPriority TargetPriority
    {
      get
      {
        return _targetPriority;
      }
      set
      {
        __isset.targetPriority = true;
        this._targetPriority = value;
      }
    }

    public ActionConsiderationType ActionConsiderationType
    {
      get
      {
        return _actionConsiderationType;
      }
      set
      {
        __isset.actionConsiderationType = true;
        this._actionConsiderationType = value;
      }
    }

    public string TargetResolver
    {
      get
      {
        return _targetResolver;
      }
      set
      {
        __isset.targetResolver = true;
        this._targetResolver = value;
      }
    }

    public List<TargetResolverParameter> TargetResolverParameters
    {
      get
      {
        return _targetResolverParameters;
      }
      set
      {
        __isset.targetResolverParameters = true;
        this._targetResolverParameters = value;
      }
    }

    public AdditionalTriggerType AdditionalTriggerType
    {
      get
      {
        return _additionalTriggerType;
      }
      set
      {
        __isset.additionalTriggerType = true;
        this._additionalTriggerType = value;
      }
    }

    public ReplacementTriggerType ReplacementTriggerType
    {
      get
      {
        return _replacementTriggerType;
      }
      set
      {
        __isset.replacementTriggerType = true;
        this._replacementTriggerType = value;
      }
    }

    public List<ActionData> AdditionalActions
    {
      get
      {
        return _additionalActions;
      }
      set
      {
        __isset.additionalActions = true;
        this._additionalActions = value;
      }
    }

    public bool HasMatchBonusLimit
    {
      get
      {
        return _hasMatchBonusLimit;
      }
      set
      {
        __isset.hasMatchBonusLimit = true;
        this._hasMatchBonusLimit = value;
      }
    }

    public int MatchBonusLimit
    {
      get
      {
        return _matchBonusLimit;
      }
      set
      {
        __isset.matchBonusLimit = true;
        this._matchBonusLimit = value;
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
      public bool actionType;
      public bool targetType;
      public bool targetFilter;
      public bool targetFilterAdditive;
      public bool actionFilter;
      public bool additionalFilter;
      public bool conditions;
      public bool hasOptionalConditions;
      public bool count;
      public bool variableCount;
      public bool variableCountMultiplier;
      public bool multiplierType;
      public bool clampVariableData;
      public bool variableCountData;
      public bool power;
      public bool toughness;
      public bool variablePower;
      public bool variablePowerMultiplier;
      public bool variablePowerData;
      public bool variableToughness;
      public bool variableToughnessMultiplier;
      public bool variableToughnessData;
      public bool durationType;
      public bool numTurnsDuration;
      public bool locationType;
      public bool positionInStack;
      public bool evergreenType;
      public bool evergreenFilter;
      public bool subType;
      public bool subTypeTargets;
      public bool extraBoolValue;
      public bool extraBoolBitwise;
      public bool forcedAction;
      public bool reverseEffect;
      public bool effectIsStackable;
      public bool destroyEffectWithCard;
      public bool destroyEffectConditionFail;
      public bool keepReinforcements;
      public bool maxKeepReinforcementsCount;
      public bool executeOnTakeDamage;
      public bool trampleEffect;
      public bool triggerDraw;
      public bool dontActivateEnterBattlefield;
      public bool showCastConfirmationPopup;
      public bool contextString;
      public bool contextData;
      public bool customAbilityName;
      public bool cardDescriptionStringPattern;
      public bool targetPriority;
      public bool actionConsiderationType;
      public bool targetResolver;
      public bool targetResolverParameters;
      public bool additionalTriggerType;
      public bool replacementTriggerType;
      public bool additionalActions;
      public bool hasMatchBonusLimit;
      public bool matchBonusLimit;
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
            if (field.Type == TType.I32) {
              ActionType = (ActionType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              TargetType = (TargetType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              TargetFilter = new FilterData();
              TargetFilter.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              TargetFilterAdditive = new FilterData();
              TargetFilterAdditive.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Struct) {
              ActionFilter = new FilterData();
              ActionFilter.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Struct) {
              AdditionalFilter = new FilterData();
              AdditionalFilter.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.List) {
              {
                Conditions = new List<ConditionData>();
                TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  ConditionData _elem2;
                  _elem2 = new ConditionData();
                  _elem2.Read(iprot);
                  Conditions.Add(_elem2);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.Bool) {
              HasOptionalConditions = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.I32) {
              Count = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.I32) {
              VariableCount = (ActionVariableCount)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.I32) {
              VariableCountMultiplier = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.I32) {
              MultiplierType = (MultiplierType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.Struct) {
              ClampVariableData = new ClampVariableData();
              ClampVariableData.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.Struct) {
              VariableCountData = new VariableCountData();
              VariableCountData.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == TType.I32) {
              Power = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == TType.I32) {
              Toughness = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == TType.I32) {
              VariablePower = (ActionVariableCount)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            if (field.Type == TType.I32) {
              VariablePowerMultiplier = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 19:
            if (field.Type == TType.Struct) {
              VariablePowerData = new VariableCountData();
              VariablePowerData.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 20:
            if (field.Type == TType.I32) {
              VariableToughness = (ActionVariableCount)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 21:
            if (field.Type == TType.I32) {
              VariableToughnessMultiplier = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 22:
            if (field.Type == TType.Struct) {
              VariableToughnessData = new VariableCountData();
              VariableToughnessData.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 23:
            if (field.Type == TType.I32) {
              DurationType = (DurationType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 24:
            if (field.Type == TType.I32) {
              NumTurnsDuration = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 25:
            if (field.Type == TType.I32) {
              LocationType = (LocationType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 26:
            if (field.Type == TType.I32) {
              PositionInStack = (StackPosition)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 27:
            if (field.Type == TType.I32) {
              EvergreenType = (EvergreenType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 28:
            if (field.Type == TType.Struct) {
              EvergreenFilter = new EvergreenTypeFilterData();
              EvergreenFilter.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 29:
            if (field.Type == TType.I32) {
              SubType = (CardSubType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 30:
            if (field.Type == TType.List) {
              {
                SubTypeTargets = new List<CardSubType>();
                TList _list3 = iprot.ReadListBegin();
                for( int _i4 = 0; _i4 < _list3.Count; ++_i4)
                {
                  CardSubType _elem5 = default(CardSubType);
                  _elem5 = (CardSubType)iprot.ReadI32();
                  SubTypeTargets.Add(_elem5);
                }
                iprot.ReadListEnd();
              }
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
            if (field.Type == TType.I16) {
              ExtraBoolBitwise = iprot.ReadI16();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 33:
            if (field.Type == TType.Bool) {
              ForcedAction = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 34:
            if (field.Type == TType.Bool) {
              ReverseEffect = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 35:
            if (field.Type == TType.Bool) {
              EffectIsStackable = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 36:
            if (field.Type == TType.Bool) {
              DestroyEffectWithCard = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 37:
            if (field.Type == TType.Bool) {
              DestroyEffectConditionFail = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 38:
            if (field.Type == TType.Bool) {
              KeepReinforcements = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 39:
            if (field.Type == TType.I32) {
              MaxKeepReinforcementsCount = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 40:
            if (field.Type == TType.Bool) {
              ExecuteOnTakeDamage = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 41:
            if (field.Type == TType.Bool) {
              TrampleEffect = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 42:
            if (field.Type == TType.Bool) {
              TriggerDraw = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 43:
            if (field.Type == TType.Bool) {
              DontActivateEnterBattlefield = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 44:
            if (field.Type == TType.Bool) {
              ShowCastConfirmationPopup = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 45:
            if (field.Type == TType.String) {
              ContextString = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 46:
            if (field.Type == TType.List) {
              {
                ContextData = new List<ActionData>();
                TList _list6 = iprot.ReadListBegin();
                for( int _i7 = 0; _i7 < _list6.Count; ++_i7)
                {
                  ActionData _elem8;
                  _elem8 = new ActionData();
                  _elem8.Read(iprot);
                  ContextData.Add(_elem8);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 47:
            if (field.Type == TType.String) {
              CustomAbilityName = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 48:
            if (field.Type == TType.String) {
              CardDescriptionStringPattern = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 49:
            if (field.Type == TType.I32) {
              TargetPriority = (TargetPriority)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 50:
            if (field.Type == TType.I32) {
              ActionConsiderationType = (ActionConsiderationType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 51:
            if (field.Type == TType.String) {
              TargetResolver = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 52:
            if (field.Type == TType.List) {
              {
                TargetResolverParameters = new List<TargetResolverParameter>();
                TList _list9 = iprot.ReadListBegin();
                for( int _i10 = 0; _i10 < _list9.Count; ++_i10)
                {
                  TargetResolverParameter _elem11;
                  _elem11 = new TargetResolverParameter();
                  _elem11.Read(iprot);
                  TargetResolverParameters.Add(_elem11);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 53:
            if (field.Type == TType.I32) {
              AdditionalTriggerType = (AdditionalTriggerType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 54:
            if (field.Type == TType.I32) {
              ReplacementTriggerType = (ReplacementTriggerType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 55:
            if (field.Type == TType.List) {
              {
                AdditionalActions = new List<ActionData>();
                TList _list12 = iprot.ReadListBegin();
                for( int _i13 = 0; _i13 < _list12.Count; ++_i13)
                {
                  ActionData _elem14;
                  _elem14 = new ActionData();
                  _elem14.Read(iprot);
                  AdditionalActions.Add(_elem14);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 56:
            if (field.Type == TType.Bool) {
              HasMatchBonusLimit = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 57:
            if (field.Type == TType.I32) {
              MatchBonusLimit = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 58:
            if (field.Type == TType.List) {
              {
                LocalizationVarLink = new List<LocalizationVarLinkData>();
                TList _list15 = iprot.ReadListBegin();
                for( int _i16 = 0; _i16 < _list15.Count; ++_i16)
                {
                  LocalizationVarLinkData _elem17;
                  _elem17 = new LocalizationVarLinkData();
                  _elem17.Read(iprot);
                  LocalizationVarLink.Add(_elem17);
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
      TStruct struc = new TStruct("ActionData");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.actionType || forceIsSet) {
        field.Name = "actionType";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)ActionType);
        oprot.WriteFieldEnd();
      }
      if (__isset.targetType || forceIsSet) {
        field.Name = "targetType";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)TargetType);
        oprot.WriteFieldEnd();
      }
      if (TargetFilter != null && (__isset.targetFilter || forceIsSet)) {
        field.Name = "targetFilter";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        TargetFilter.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (TargetFilterAdditive != null && (__isset.targetFilterAdditive || forceIsSet)) {
        field.Name = "targetFilterAdditive";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        TargetFilterAdditive.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ActionFilter != null && (__isset.actionFilter || forceIsSet)) {
        field.Name = "actionFilter";
        field.Type = TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        ActionFilter.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (AdditionalFilter != null && (__isset.additionalFilter || forceIsSet)) {
        field.Name = "additionalFilter";
        field.Type = TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        AdditionalFilter.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Conditions != null && (__isset.conditions || forceIsSet)) {
        field.Name = "conditions";
        field.Type = TType.List;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Conditions.Count));
          foreach (ConditionData _iter18 in Conditions)
          {
            _iter18.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.hasOptionalConditions || forceIsSet) {
        field.Name = "hasOptionalConditions";
        field.Type = TType.Bool;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(HasOptionalConditions);
        oprot.WriteFieldEnd();
      }
      if (__isset.count || forceIsSet) {
        field.Name = "count";
        field.Type = TType.I32;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Count);
        oprot.WriteFieldEnd();
      }
      if (__isset.variableCount || forceIsSet) {
        field.Name = "variableCount";
        field.Type = TType.I32;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)VariableCount);
        oprot.WriteFieldEnd();
      }
      if (__isset.variableCountMultiplier || forceIsSet) {
        field.Name = "variableCountMultiplier";
        field.Type = TType.I32;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(VariableCountMultiplier);
        oprot.WriteFieldEnd();
      }
      if (__isset.multiplierType || forceIsSet) {
        field.Name = "multiplierType";
        field.Type = TType.I32;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)MultiplierType);
        oprot.WriteFieldEnd();
      }
      if (ClampVariableData != null && (__isset.clampVariableData || forceIsSet)) {
        field.Name = "clampVariableData";
        field.Type = TType.Struct;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        ClampVariableData.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (VariableCountData != null && (__isset.variableCountData || forceIsSet)) {
        field.Name = "variableCountData";
        field.Type = TType.Struct;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        VariableCountData.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.power || forceIsSet) {
        field.Name = "power";
        field.Type = TType.I32;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Power);
        oprot.WriteFieldEnd();
      }
      if (__isset.toughness || forceIsSet) {
        field.Name = "toughness";
        field.Type = TType.I32;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Toughness);
        oprot.WriteFieldEnd();
      }
      if (__isset.variablePower || forceIsSet) {
        field.Name = "variablePower";
        field.Type = TType.I32;
        field.ID = 17;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)VariablePower);
        oprot.WriteFieldEnd();
      }
      if (__isset.variablePowerMultiplier || forceIsSet) {
        field.Name = "variablePowerMultiplier";
        field.Type = TType.I32;
        field.ID = 18;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(VariablePowerMultiplier);
        oprot.WriteFieldEnd();
      }
      if (VariablePowerData != null && (__isset.variablePowerData || forceIsSet)) {
        field.Name = "variablePowerData";
        field.Type = TType.Struct;
        field.ID = 19;
        oprot.WriteFieldBegin(field);
        VariablePowerData.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.variableToughness || forceIsSet) {
        field.Name = "variableToughness";
        field.Type = TType.I32;
        field.ID = 20;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)VariableToughness);
        oprot.WriteFieldEnd();
      }
      if (__isset.variableToughnessMultiplier || forceIsSet) {
        field.Name = "variableToughnessMultiplier";
        field.Type = TType.I32;
        field.ID = 21;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(VariableToughnessMultiplier);
        oprot.WriteFieldEnd();
      }
      if (VariableToughnessData != null && (__isset.variableToughnessData || forceIsSet)) {
        field.Name = "variableToughnessData";
        field.Type = TType.Struct;
        field.ID = 22;
        oprot.WriteFieldBegin(field);
        VariableToughnessData.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.durationType || forceIsSet) {
        field.Name = "durationType";
        field.Type = TType.I32;
        field.ID = 23;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)DurationType);
        oprot.WriteFieldEnd();
      }
      if (__isset.numTurnsDuration || forceIsSet) {
        field.Name = "numTurnsDuration";
        field.Type = TType.I32;
        field.ID = 24;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(NumTurnsDuration);
        oprot.WriteFieldEnd();
      }
      if (__isset.locationType || forceIsSet) {
        field.Name = "locationType";
        field.Type = TType.I32;
        field.ID = 25;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)LocationType);
        oprot.WriteFieldEnd();
      }
      if (__isset.positionInStack || forceIsSet) {
        field.Name = "positionInStack";
        field.Type = TType.I32;
        field.ID = 26;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)PositionInStack);
        oprot.WriteFieldEnd();
      }
      if (__isset.evergreenType || forceIsSet) {
        field.Name = "evergreenType";
        field.Type = TType.I32;
        field.ID = 27;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)EvergreenType);
        oprot.WriteFieldEnd();
      }
      if (EvergreenFilter != null && (__isset.evergreenFilter || forceIsSet)) {
        field.Name = "evergreenFilter";
        field.Type = TType.Struct;
        field.ID = 28;
        oprot.WriteFieldBegin(field);
        EvergreenFilter.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.subType || forceIsSet) {
        field.Name = "subType";
        field.Type = TType.I32;
        field.ID = 29;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)SubType);
        oprot.WriteFieldEnd();
      }
      if (SubTypeTargets != null && (__isset.subTypeTargets || forceIsSet)) {
        field.Name = "subTypeTargets";
        field.Type = TType.List;
        field.ID = 30;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I32, SubTypeTargets.Count));
          foreach (CardSubType _iter19 in SubTypeTargets)
          {
            oprot.WriteI32((int)_iter19);
          }
          oprot.WriteListEnd();
        }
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
      if (__isset.extraBoolBitwise || forceIsSet) {
        field.Name = "extraBoolBitwise";
        field.Type = TType.I16;
        field.ID = 32;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(ExtraBoolBitwise);
        oprot.WriteFieldEnd();
      }
      if (__isset.forcedAction || forceIsSet) {
        field.Name = "forcedAction";
        field.Type = TType.Bool;
        field.ID = 33;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(ForcedAction);
        oprot.WriteFieldEnd();
      }
      if (__isset.reverseEffect || forceIsSet) {
        field.Name = "reverseEffect";
        field.Type = TType.Bool;
        field.ID = 34;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(ReverseEffect);
        oprot.WriteFieldEnd();
      }
      if (__isset.effectIsStackable || forceIsSet) {
        field.Name = "effectIsStackable";
        field.Type = TType.Bool;
        field.ID = 35;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(EffectIsStackable);
        oprot.WriteFieldEnd();
      }
      if (__isset.destroyEffectWithCard || forceIsSet) {
        field.Name = "destroyEffectWithCard";
        field.Type = TType.Bool;
        field.ID = 36;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(DestroyEffectWithCard);
        oprot.WriteFieldEnd();
      }
      if (__isset.destroyEffectConditionFail || forceIsSet) {
        field.Name = "destroyEffectConditionFail";
        field.Type = TType.Bool;
        field.ID = 37;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(DestroyEffectConditionFail);
        oprot.WriteFieldEnd();
      }
      if (__isset.keepReinforcements || forceIsSet) {
        field.Name = "keepReinforcements";
        field.Type = TType.Bool;
        field.ID = 38;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(KeepReinforcements);
        oprot.WriteFieldEnd();
      }
      if (__isset.maxKeepReinforcementsCount || forceIsSet) {
        field.Name = "maxKeepReinforcementsCount";
        field.Type = TType.I32;
        field.ID = 39;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(MaxKeepReinforcementsCount);
        oprot.WriteFieldEnd();
      }
      if (__isset.executeOnTakeDamage || forceIsSet) {
        field.Name = "executeOnTakeDamage";
        field.Type = TType.Bool;
        field.ID = 40;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(ExecuteOnTakeDamage);
        oprot.WriteFieldEnd();
      }
      if (__isset.trampleEffect || forceIsSet) {
        field.Name = "trampleEffect";
        field.Type = TType.Bool;
        field.ID = 41;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(TrampleEffect);
        oprot.WriteFieldEnd();
      }
      if (__isset.triggerDraw || forceIsSet) {
        field.Name = "triggerDraw";
        field.Type = TType.Bool;
        field.ID = 42;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(TriggerDraw);
        oprot.WriteFieldEnd();
      }
      if (__isset.dontActivateEnterBattlefield || forceIsSet) {
        field.Name = "dontActivateEnterBattlefield";
        field.Type = TType.Bool;
        field.ID = 43;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(DontActivateEnterBattlefield);
        oprot.WriteFieldEnd();
      }
      if (__isset.showCastConfirmationPopup || forceIsSet) {
        field.Name = "showCastConfirmationPopup";
        field.Type = TType.Bool;
        field.ID = 44;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(ShowCastConfirmationPopup);
        oprot.WriteFieldEnd();
      }
      if (ContextString != null && (__isset.contextString || forceIsSet)) {
        field.Name = "contextString";
        field.Type = TType.String;
        field.ID = 45;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ContextString);
        oprot.WriteFieldEnd();
      }
      if (ContextData != null && (__isset.contextData || forceIsSet)) {
        field.Name = "contextData";
        field.Type = TType.List;
        field.ID = 46;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ContextData.Count));
          foreach (ActionData _iter20 in ContextData)
          {
            _iter20.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (CustomAbilityName != null && (__isset.customAbilityName || forceIsSet)) {
        field.Name = "customAbilityName";
        field.Type = TType.String;
        field.ID = 47;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(CustomAbilityName);
        oprot.WriteFieldEnd();
      }
      if (CardDescriptionStringPattern != null && (__isset.cardDescriptionStringPattern || forceIsSet)) {
        field.Name = "cardDescriptionStringPattern";
        field.Type = TType.String;
        field.ID = 48;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(CardDescriptionStringPattern);
        oprot.WriteFieldEnd();
      }
      if (__isset.targetPriority || forceIsSet) {
        field.Name = "targetPriority";
        field.Type = TType.I32;
        field.ID = 49;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)TargetPriority);
        oprot.WriteFieldEnd();
      }
      if (__isset.actionConsiderationType || forceIsSet) {
        field.Name = "actionConsiderationType";
        field.Type = TType.I32;
        field.ID = 50;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)ActionConsiderationType);
        oprot.WriteFieldEnd();
      }
      if (TargetResolver != null && (__isset.targetResolver || forceIsSet)) {
        field.Name = "targetResolver";
        field.Type = TType.String;
        field.ID = 51;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(TargetResolver);
        oprot.WriteFieldEnd();
      }
      if (TargetResolverParameters != null && (__isset.targetResolverParameters || forceIsSet)) {
        field.Name = "targetResolverParameters";
        field.Type = TType.List;
        field.ID = 52;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, TargetResolverParameters.Count));
          foreach (TargetResolverParameter _iter21 in TargetResolverParameters)
          {
            _iter21.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.additionalTriggerType || forceIsSet) {
        field.Name = "additionalTriggerType";
        field.Type = TType.I32;
        field.ID = 53;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)AdditionalTriggerType);
        oprot.WriteFieldEnd();
      }
      if (__isset.replacementTriggerType || forceIsSet) {
        field.Name = "replacementTriggerType";
        field.Type = TType.I32;
        field.ID = 54;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)ReplacementTriggerType);
        oprot.WriteFieldEnd();
      }
      if (AdditionalActions != null && (__isset.additionalActions || forceIsSet)) {
        field.Name = "additionalActions";
        field.Type = TType.List;
        field.ID = 55;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, AdditionalActions.Count));
          foreach (ActionData _iter22 in AdditionalActions)
          {
            _iter22.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.hasMatchBonusLimit || forceIsSet) {
        field.Name = "hasMatchBonusLimit";
        field.Type = TType.Bool;
        field.ID = 56;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(HasMatchBonusLimit);
        oprot.WriteFieldEnd();
      }
      if (__isset.matchBonusLimit || forceIsSet) {
        field.Name = "matchBonusLimit";
        field.Type = TType.I32;
        field.ID = 57;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(MatchBonusLimit);
        oprot.WriteFieldEnd();
      }
      if (LocalizationVarLink != null && (__isset.localizationVarLink || forceIsSet)) {
        field.Name = "localizationVarLink";
        field.Type = TType.List;
        field.ID = 58;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, LocalizationVarLink.Count));
          foreach (LocalizationVarLinkData _iter23 in LocalizationVarLink)
          {
            _iter23.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ActionData(");
      bool __first = true;
      if (__isset.actionType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ActionType: ");
        __sb.Append(ActionType);
      }
      if (__isset.targetType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TargetType: ");
        __sb.Append(TargetType);
      }
      if (TargetFilter != null && __isset.targetFilter) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TargetFilter: ");
        __sb.Append(TargetFilter== null ? "<null>" : TargetFilter.ToString());
      }
      if (TargetFilterAdditive != null && __isset.targetFilterAdditive) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TargetFilterAdditive: ");
        __sb.Append(TargetFilterAdditive== null ? "<null>" : TargetFilterAdditive.ToString());
      }
      if (ActionFilter != null && __isset.actionFilter) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ActionFilter: ");
        __sb.Append(ActionFilter== null ? "<null>" : ActionFilter.ToString());
      }
      if (AdditionalFilter != null && __isset.additionalFilter) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AdditionalFilter: ");
        __sb.Append(AdditionalFilter== null ? "<null>" : AdditionalFilter.ToString());
      }
      if (Conditions != null && __isset.conditions) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Conditions: ");
        __sb.Append(Conditions);
      }
      if (__isset.hasOptionalConditions) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("HasOptionalConditions: ");
        __sb.Append(HasOptionalConditions);
      }
      if (__isset.count) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Count: ");
        __sb.Append(Count);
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
      if (VariableCountData != null && __isset.variableCountData) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("VariableCountData: ");
        __sb.Append(VariableCountData== null ? "<null>" : VariableCountData.ToString());
      }
      if (__isset.power) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Power: ");
        __sb.Append(Power);
      }
      if (__isset.toughness) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Toughness: ");
        __sb.Append(Toughness);
      }
      if (__isset.variablePower) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("VariablePower: ");
        __sb.Append(VariablePower);
      }
      if (__isset.variablePowerMultiplier) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("VariablePowerMultiplier: ");
        __sb.Append(VariablePowerMultiplier);
      }
      if (VariablePowerData != null && __isset.variablePowerData) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("VariablePowerData: ");
        __sb.Append(VariablePowerData== null ? "<null>" : VariablePowerData.ToString());
      }
      if (__isset.variableToughness) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("VariableToughness: ");
        __sb.Append(VariableToughness);
      }
      if (__isset.variableToughnessMultiplier) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("VariableToughnessMultiplier: ");
        __sb.Append(VariableToughnessMultiplier);
      }
      if (VariableToughnessData != null && __isset.variableToughnessData) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("VariableToughnessData: ");
        __sb.Append(VariableToughnessData== null ? "<null>" : VariableToughnessData.ToString());
      }
      if (__isset.durationType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DurationType: ");
        __sb.Append(DurationType);
      }
      if (__isset.numTurnsDuration) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("NumTurnsDuration: ");
        __sb.Append(NumTurnsDuration);
      }
      if (__isset.locationType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LocationType: ");
        __sb.Append(LocationType);
      }
      if (__isset.positionInStack) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PositionInStack: ");
        __sb.Append(PositionInStack);
      }
      if (__isset.evergreenType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EvergreenType: ");
        __sb.Append(EvergreenType);
      }
      if (EvergreenFilter != null && __isset.evergreenFilter) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EvergreenFilter: ");
        __sb.Append(EvergreenFilter== null ? "<null>" : EvergreenFilter.ToString());
      }
      if (__isset.subType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SubType: ");
        __sb.Append(SubType);
      }
      if (SubTypeTargets != null && __isset.subTypeTargets) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SubTypeTargets: ");
        __sb.Append(SubTypeTargets);
      }
      if (__isset.extraBoolValue) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ExtraBoolValue: ");
        __sb.Append(ExtraBoolValue);
      }
      if (__isset.extraBoolBitwise) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ExtraBoolBitwise: ");
        __sb.Append(ExtraBoolBitwise);
      }
      if (__isset.forcedAction) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ForcedAction: ");
        __sb.Append(ForcedAction);
      }
      if (__isset.reverseEffect) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ReverseEffect: ");
        __sb.Append(ReverseEffect);
      }
      if (__isset.effectIsStackable) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EffectIsStackable: ");
        __sb.Append(EffectIsStackable);
      }
      if (__isset.destroyEffectWithCard) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DestroyEffectWithCard: ");
        __sb.Append(DestroyEffectWithCard);
      }
      if (__isset.destroyEffectConditionFail) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DestroyEffectConditionFail: ");
        __sb.Append(DestroyEffectConditionFail);
      }
      if (__isset.keepReinforcements) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("KeepReinforcements: ");
        __sb.Append(KeepReinforcements);
      }
      if (__isset.maxKeepReinforcementsCount) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MaxKeepReinforcementsCount: ");
        __sb.Append(MaxKeepReinforcementsCount);
      }
      if (__isset.executeOnTakeDamage) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ExecuteOnTakeDamage: ");
        __sb.Append(ExecuteOnTakeDamage);
      }
      if (__isset.trampleEffect) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TrampleEffect: ");
        __sb.Append(TrampleEffect);
      }
      if (__isset.triggerDraw) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TriggerDraw: ");
        __sb.Append(TriggerDraw);
      }
      if (__isset.dontActivateEnterBattlefield) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DontActivateEnterBattlefield: ");
        __sb.Append(DontActivateEnterBattlefield);
      }
      if (__isset.showCastConfirmationPopup) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ShowCastConfirmationPopup: ");
        __sb.Append(ShowCastConfirmationPopup);
      }
      if (ContextString != null && __isset.contextString) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ContextString: ");
        __sb.Append(ContextString);
      }
      if (ContextData != null && __isset.contextData) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ContextData: ");
        __sb.Append(ContextData);
      }
      if (CustomAbilityName != null && __isset.customAbilityName) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CustomAbilityName: ");
        __sb.Append(CustomAbilityName);
      }
      if (CardDescriptionStringPattern != null && __isset.cardDescriptionStringPattern) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CardDescriptionStringPattern: ");
        __sb.Append(CardDescriptionStringPattern);
      }
      if (__isset.targetPriority) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TargetPriority: ");
        __sb.Append(TargetPriority);
      }
      if (__isset.actionConsiderationType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ActionConsiderationType: ");
        __sb.Append(ActionConsiderationType);
      }
      if (TargetResolver != null && __isset.targetResolver) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TargetResolver: ");
        __sb.Append(TargetResolver);
      }
      if (TargetResolverParameters != null && __isset.targetResolverParameters) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TargetResolverParameters: ");
        __sb.Append(TargetResolverParameters);
      }
      if (__isset.additionalTriggerType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AdditionalTriggerType: ");
        __sb.Append(AdditionalTriggerType);
      }
      if (__isset.replacementTriggerType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ReplacementTriggerType: ");
        __sb.Append(ReplacementTriggerType);
      }
      if (AdditionalActions != null && __isset.additionalActions) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AdditionalActions: ");
        __sb.Append(AdditionalActions);
      }
      if (__isset.hasMatchBonusLimit) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("HasMatchBonusLimit: ");
        __sb.Append(HasMatchBonusLimit);
      }
      if (__isset.matchBonusLimit) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MatchBonusLimit: ");
        __sb.Append(MatchBonusLimit);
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


    // The reinforcements a card moved onto the battlefield comes with: its kept reinforcements, up to the count asked
    public int GetReinforcementCountParameter()
    {
      return KeepReinforcements ? MaxKeepReinforcementsCount : 0;
    }

  }
}
