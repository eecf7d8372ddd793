namespace MTGPQ.Data
{
  [System.Serializable]
  public class AbilityData : Thrift.Protocol.TBase, IComponent, ILocalizationVariableLink, Thrift.Protocol.TAbstractBase
  {
    private string _id;
    private TriggerType _triggerType;
    private FilterData _filter;
    private System.Collections.Generic.List<ConditionData> _conditions;
    private System.Collections.Generic.List<ActionData> _actions;
    private ActionExecutionType _executionType;
    private bool _extraBoolValue;
    private bool _fromMatch;
    private int _perTurnActivateLimit;
    private string _customAbilityName;
    private int _selectionStatusType;
    private System.Collections.Generic.List<LocalizationVarLinkData> _localizationVarLink;
    private TriggerTiming _triggerTiming;
    private SourceType _sourceType;
    private LocationType _sourceLocation;
    private bool _hasOptionalConditions;
    private bool _optionalForCasting;
    private bool _linkedToOtherAbilities;

    public Isset __isset;

    public AbilityData()
    {
    }

    public string Id
    {
      get
      {
        return _id;
      }
      set
      {
        __isset.id = true;
        this._id = value;
      }
    }

    public TriggerType TriggerType
    {
      get
      {
        return _triggerType;
      }
      set
      {
        __isset.triggerType = true;
        this._triggerType = value;
      }
    }

    public FilterData Filter
    {
      get
      {
        return _filter;
      }
      set
      {
        __isset.filter = true;
        this._filter = value;
      }
    }

    public System.Collections.Generic.List<ConditionData> Conditions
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

    public System.Collections.Generic.List<ActionData> Actions
    {
      get
      {
        return _actions;
      }
      set
      {
        __isset.actions = true;
        this._actions = value;
      }
    }

    public ActionExecutionType ExecutionType
    {
      get
      {
        return _executionType;
      }
      set
      {
        __isset.executionType = true;
        this._executionType = value;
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

    public bool FromMatch
    {
      get
      {
        return _fromMatch;
      }
      set
      {
        __isset.fromMatch = true;
        this._fromMatch = value;
      }
    }

    public int PerTurnActivateLimit
    {
      get
      {
        return _perTurnActivateLimit;
      }
      set
      {
        __isset.perTurnActivateLimit = true;
        this._perTurnActivateLimit = value;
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

    public int SelectionStatusType
    {
      get
      {
        return _selectionStatusType;
      }
      set
      {
        __isset.selectionStatusType = true;
        this._selectionStatusType = value;
      }
    }

    public System.Collections.Generic.List<LocalizationVarLinkData> LocalizationVarLink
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

    public TriggerTiming TriggerTiming
    {
      get
      {
        return _triggerTiming;
      }
      set
      {
        __isset.triggerTiming = true;
        this._triggerTiming = value;
      }
    }

    public SourceType SourceType
    {
      get
      {
        return _sourceType;
      }
      set
      {
        __isset.sourceType = true;
        this._sourceType = value;
      }
    }

    public LocationType SourceLocation
    {
      get
      {
        return _sourceLocation;
      }
      set
      {
        __isset.sourceLocation = true;
        this._sourceLocation = value;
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

    public bool OptionalForCasting
    {
      get
      {
        return _optionalForCasting;
      }
      set
      {
        __isset.optionalForCasting = true;
        this._optionalForCasting = value;
      }
    }

    public bool LinkedToOtherAbilities
    {
      get
      {
        return _linkedToOtherAbilities;
      }
      set
      {
        __isset.linkedToOtherAbilities = true;
        this._linkedToOtherAbilities = value;
      }
    }

    [System.Serializable]
    public struct Isset
    {
      public bool id;
      public bool triggerType;
      public bool filter;
      public bool conditions;
      public bool actions;
      public bool executionType;
      public bool extraBoolValue;
      public bool fromMatch;
      public bool perTurnActivateLimit;
      public bool customAbilityName;
      public bool selectionStatusType;
      public bool localizationVarLink;
      public bool triggerTiming;
      public bool sourceType;
      public bool sourceLocation;
      public bool hasOptionalConditions;
      public bool optionalForCasting;
      public bool linkedToOtherAbilities;
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.String) {
              Id = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              TriggerType = (TriggerType)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Filter = new FilterData();
              Filter.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                Conditions = new System.Collections.Generic.List<ConditionData>();
                Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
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
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                Actions = new System.Collections.Generic.List<ActionData>();
                Thrift.Protocol.TList _list3 = iprot.ReadListBegin();
                for( int _i4 = 0; _i4 < _list3.Count; ++_i4)
                {
                  ActionData _elem5;
                  _elem5 = new ActionData();
                  _elem5.Read(iprot);
                  Actions.Add(_elem5);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.I32) {
              ExecutionType = (ActionExecutionType)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              ExtraBoolValue = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              FromMatch = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == Thrift.Protocol.TType.I32) {
              PerTurnActivateLimit = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == Thrift.Protocol.TType.String) {
              CustomAbilityName = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == Thrift.Protocol.TType.I32) {
              SelectionStatusType = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                LocalizationVarLink = new System.Collections.Generic.List<LocalizationVarLinkData>();
                Thrift.Protocol.TList _list6 = iprot.ReadListBegin();
                for( int _i7 = 0; _i7 < _list6.Count; ++_i7)
                {
                  LocalizationVarLinkData _elem8;
                  _elem8 = new LocalizationVarLinkData();
                  _elem8.Read(iprot);
                  LocalizationVarLink.Add(_elem8);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == Thrift.Protocol.TType.I32) {
              TriggerTiming = (TriggerTiming)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == Thrift.Protocol.TType.I32) {
              SourceType = (SourceType)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == Thrift.Protocol.TType.I32) {
              SourceLocation = (LocationType)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              HasOptionalConditions = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              OptionalForCasting = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              LinkedToOtherAbilities = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot, bool forceIsSet = false) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("AbilityData");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (Id != null && (__isset.id || forceIsSet))
      {
        field.Name = "id";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      if (__isset.triggerType || forceIsSet)
      {
        field.Name = "triggerType";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)TriggerType);
        oprot.WriteFieldEnd();
      }
      if (Filter != null && (__isset.filter || forceIsSet))
      {
        field.Name = "filter";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        Filter.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Conditions != null && (__isset.conditions || forceIsSet))
      {
        field.Name = "conditions";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Conditions.Count));
          foreach (ConditionData _iter9 in Conditions)
          {
            _iter9.Write(oprot, false);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Actions != null && (__isset.actions || forceIsSet))
      {
        field.Name = "actions";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Actions.Count));
          foreach (ActionData _iter10 in Actions)
          {
            _iter10.Write(oprot, false);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.executionType || forceIsSet)
      {
        field.Name = "executionType";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)ExecutionType);
        oprot.WriteFieldEnd();
      }
      if (__isset.extraBoolValue || forceIsSet)
      {
        field.Name = "extraBoolValue";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(ExtraBoolValue);
        oprot.WriteFieldEnd();
      }
      if (__isset.fromMatch || forceIsSet)
      {
        field.Name = "fromMatch";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(FromMatch);
        oprot.WriteFieldEnd();
      }
      if (__isset.perTurnActivateLimit || forceIsSet)
      {
        field.Name = "perTurnActivateLimit";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(PerTurnActivateLimit);
        oprot.WriteFieldEnd();
      }
      if (CustomAbilityName != null && (__isset.customAbilityName || forceIsSet))
      {
        field.Name = "customAbilityName";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(CustomAbilityName);
        oprot.WriteFieldEnd();
      }
      if (__isset.selectionStatusType || forceIsSet)
      {
        field.Name = "selectionStatusType";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(SelectionStatusType);
        oprot.WriteFieldEnd();
      }
      if (LocalizationVarLink != null && (__isset.localizationVarLink || forceIsSet))
      {
        field.Name = "localizationVarLink";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, LocalizationVarLink.Count));
          foreach (LocalizationVarLinkData _iter11 in LocalizationVarLink)
          {
            _iter11.Write(oprot, false);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.triggerTiming || forceIsSet)
      {
        field.Name = "triggerTiming";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)TriggerTiming);
        oprot.WriteFieldEnd();
      }
      if (__isset.sourceType || forceIsSet)
      {
        field.Name = "sourceType";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)SourceType);
        oprot.WriteFieldEnd();
      }
      if (__isset.sourceLocation || forceIsSet)
      {
        field.Name = "sourceLocation";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)SourceLocation);
        oprot.WriteFieldEnd();
      }
      if (__isset.hasOptionalConditions || forceIsSet)
      {
        field.Name = "hasOptionalConditions";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(HasOptionalConditions);
        oprot.WriteFieldEnd();
      }
      if (__isset.optionalForCasting || forceIsSet)
      {
        field.Name = "optionalForCasting";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 17;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(OptionalForCasting);
        oprot.WriteFieldEnd();
      }
      if (__isset.linkedToOtherAbilities || forceIsSet)
      {
        field.Name = "linkedToOtherAbilities";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 18;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(LinkedToOtherAbilities);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("AbilityData(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (__isset.triggerType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TriggerType: ");
        __sb.Append(TriggerType);
      }
      if (Filter != null && __isset.filter) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Filter: ");
        __sb.Append(Filter== null ? "<null>" : Filter.ToString());
      }
      if (Conditions != null && __isset.conditions) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Conditions: ");
        __sb.Append(Conditions);
      }
      if (Actions != null && __isset.actions) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Actions: ");
        __sb.Append(Actions);
      }
      if (__isset.executionType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ExecutionType: ");
        __sb.Append(ExecutionType);
      }
      if (__isset.extraBoolValue) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ExtraBoolValue: ");
        __sb.Append(ExtraBoolValue);
      }
      if (__isset.fromMatch) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FromMatch: ");
        __sb.Append(FromMatch);
      }
      if (__isset.perTurnActivateLimit) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PerTurnActivateLimit: ");
        __sb.Append(PerTurnActivateLimit);
      }
      if (CustomAbilityName != null && __isset.customAbilityName) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CustomAbilityName: ");
        __sb.Append(CustomAbilityName);
      }
      if (__isset.selectionStatusType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SelectionStatusType: ");
        __sb.Append(SelectionStatusType);
      }
      if (LocalizationVarLink != null && __isset.localizationVarLink) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LocalizationVarLink: ");
        __sb.Append(LocalizationVarLink);
      }
      if (__isset.triggerTiming) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TriggerTiming: ");
        __sb.Append(TriggerTiming);
      }
      if (__isset.sourceType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SourceType: ");
        __sb.Append(SourceType);
      }
      if (__isset.sourceLocation) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SourceLocation: ");
        __sb.Append(SourceLocation);
      }
      if (__isset.hasOptionalConditions) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("HasOptionalConditions: ");
        __sb.Append(HasOptionalConditions);
      }
      if (__isset.optionalForCasting) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("OptionalForCasting: ");
        __sb.Append(OptionalForCasting);
      }
      if (__isset.linkedToOtherAbilities) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LinkedToOtherAbilities: ");
        __sb.Append(LinkedToOtherAbilities);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

    public MTGPQ.Selectors.SelectionStatus GetSelectionStatus()
    {
      return (MTGPQ.Selectors.SelectionStatus)SelectionStatusType;
    }

    // This turn's activations of this ability by each card instance that triggered it
    [System.NonSerialized]
    private System.Collections.Generic.Dictionary<int, int> _cardActivations;
    [System.NonSerialized]
    private int _cardActivationsTurn;

    /// <summary>
    /// False once the card has triggered this ability PerTurnActivateLimit times this turn; else counts this activation
    /// </summary>
    public bool CanCardTriggerMaxPerTurnPerCardActivationLimit(int iCardInstanceId)
    {
      if (PerTurnActivateLimit <= 0)
        return true;
      int iTurn = MTGPQ.Controller.GameController.Instance.Turn;
      if (_cardActivations == null || _cardActivationsTurn != iTurn)
      {
        _cardActivations = new System.Collections.Generic.Dictionary<int, int>();
        _cardActivationsTurn = iTurn;
      }
      int iCount;
      _cardActivations.TryGetValue(iCardInstanceId, out iCount);
      if (iCount >= PerTurnActivateLimit)
        return false;
      _cardActivations[iCardInstanceId] = iCount + 1;
      return true;
    }

  }

}
