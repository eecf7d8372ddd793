using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Data
{
  [Serializable]
  public class ObjectiveCondition : TBase
  {
    private ObjectiveType _objectiveType;
    private ComparisonValue _value;
    private List<CardType> _types;
    private List<CardSubType> _subTypes;
    private BooleanOperator _subtypeBooleanOperator;
    private ManaColorFilterData _manaColors;
    private List<EvergreenType> _evergreenTypes;
    private EvergreenType _evergreenVar;
    private List<Rarity> _rarities;
    private List<string> _tags;
    private ComparisonValue _convertedCost;
    private ComparisonValue _basePower;
    private ComparisonValue _baseToughness;
    private ComparisonValue _baseShield;
    private List<string> _entityIds;
    private bool _ignoreTokens;
    private bool _extraBoolValue;
    private EventTeamResultData _eventTeamResult;

    public ObjectiveType ObjectiveType
    {
      get
      {
        return _objectiveType;
      }
      set
      {
        __isset.objectiveType = true;
        this._objectiveType = value;
      }
    }

    public ComparisonValue Value
    {
      get
      {
        return _value;
      }
      set
      {
        __isset.value = true;
        this._value = value;
      }
    }

    public List<CardType> Types
    {
      get
      {
        return _types;
      }
      set
      {
        __isset.types = true;
        this._types = value;
      }
    }

    public List<CardSubType> SubTypes
    {
      get
      {
        return _subTypes;
      }
      set
      {
        __isset.subTypes = true;
        this._subTypes = value;
      }
    }

    public BooleanOperator SubtypeBooleanOperator
    {
      get
      {
        return _subtypeBooleanOperator;
      }
      set
      {
        __isset.subtypeBooleanOperator = true;
        this._subtypeBooleanOperator = value;
      }
    }

    public ManaColorFilterData ManaColors
    {
      get
      {
        return _manaColors;
      }
      set
      {
        __isset.manaColors = true;
        this._manaColors = value;
      }
    }

    public List<EvergreenType> EvergreenTypes
    {
      get
      {
        return _evergreenTypes;
      }
      set
      {
        __isset.evergreenTypes = true;
        this._evergreenTypes = value;
      }
    }

    public EvergreenType EvergreenVar
    {
      get
      {
        return _evergreenVar;
      }
      set
      {
        __isset.evergreenVar = true;
        this._evergreenVar = value;
      }
    }

    public List<Rarity> Rarities
    {
      get
      {
        return _rarities;
      }
      set
      {
        __isset.rarities = true;
        this._rarities = value;
      }
    }

    public List<string> Tags
    {
      get
      {
        return _tags;
      }
      set
      {
        __isset.tags = true;
        this._tags = value;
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

    public ComparisonValue BasePower
    {
      get
      {
        return _basePower;
      }
      set
      {
        __isset.basePower = true;
        this._basePower = value;
      }
    }

    public ComparisonValue BaseToughness
    {
      get
      {
        return _baseToughness;
      }
      set
      {
        __isset.baseToughness = true;
        this._baseToughness = value;
      }
    }

    public ComparisonValue BaseShield
    {
      get
      {
        return _baseShield;
      }
      set
      {
        __isset.baseShield = true;
        this._baseShield = value;
      }
    }

    public List<string> EntityIds
    {
      get
      {
        return _entityIds;
      }
      set
      {
        __isset.entityIds = true;
        this._entityIds = value;
      }
    }

    public bool IgnoreTokens
    {
      get
      {
        return _ignoreTokens;
      }
      set
      {
        __isset.ignoreTokens = true;
        this._ignoreTokens = value;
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

    public EventTeamResultData EventTeamResult
    {
      get
      {
        return _eventTeamResult;
      }
      set
      {
        __isset.eventTeamResult = true;
        this._eventTeamResult = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool objectiveType;
      public bool value;
      public bool types;
      public bool subTypes;
      public bool subtypeBooleanOperator;
      public bool manaColors;
      public bool evergreenTypes;
      public bool evergreenVar;
      public bool rarities;
      public bool tags;
      public bool convertedCost;
      public bool basePower;
      public bool baseToughness;
      public bool baseShield;
      public bool entityIds;
      public bool ignoreTokens;
      public bool extraBoolValue;
      public bool eventTeamResult;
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
              ObjectiveType = (ObjectiveType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              Value = new ComparisonValue();
              Value.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.List) {
              {
                Types = new List<CardType>();
                TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  CardType _elem2 = default(CardType);
                  _elem2 = (CardType)iprot.ReadI32();
                  Types.Add(_elem2);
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
                SubTypes = new List<CardSubType>();
                TList _list3 = iprot.ReadListBegin();
                for( int _i4 = 0; _i4 < _list3.Count; ++_i4)
                {
                  CardSubType _elem5 = default(CardSubType);
                  _elem5 = (CardSubType)iprot.ReadI32();
                  SubTypes.Add(_elem5);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              SubtypeBooleanOperator = (BooleanOperator)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Struct) {
              ManaColors = new ManaColorFilterData();
              ManaColors.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.List) {
              {
                EvergreenTypes = new List<EvergreenType>();
                TList _list6 = iprot.ReadListBegin();
                for( int _i7 = 0; _i7 < _list6.Count; ++_i7)
                {
                  EvergreenType _elem8 = default(EvergreenType);
                  _elem8 = (EvergreenType)iprot.ReadI32();
                  EvergreenTypes.Add(_elem8);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.I32) {
              EvergreenVar = (EvergreenType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.List) {
              {
                Rarities = new List<Rarity>();
                TList _list9 = iprot.ReadListBegin();
                for( int _i10 = 0; _i10 < _list9.Count; ++_i10)
                {
                  Rarity _elem11 = default(Rarity);
                  _elem11 = (Rarity)iprot.ReadI32();
                  Rarities.Add(_elem11);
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
                Tags = new List<string>();
                TList _list12 = iprot.ReadListBegin();
                for( int _i13 = 0; _i13 < _list12.Count; ++_i13)
                {
                  string _elem14;
                  _elem14 = iprot.ReadString();
                  Tags.Add(_elem14);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.Struct) {
              ConvertedCost = new ComparisonValue();
              ConvertedCost.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.Struct) {
              BasePower = new ComparisonValue();
              BasePower.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.Struct) {
              BaseToughness = new ComparisonValue();
              BaseToughness.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.Struct) {
              BaseShield = new ComparisonValue();
              BaseShield.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == TType.List) {
              {
                EntityIds = new List<string>();
                TList _list15 = iprot.ReadListBegin();
                for( int _i16 = 0; _i16 < _list15.Count; ++_i16)
                {
                  string _elem17;
                  _elem17 = iprot.ReadString();
                  EntityIds.Add(_elem17);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == TType.Bool) {
              IgnoreTokens = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == TType.Bool) {
              ExtraBoolValue = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            if (field.Type == TType.Struct) {
              EventTeamResult = new EventTeamResultData();
              EventTeamResult.Read(iprot);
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
      TStruct struc = new TStruct("ObjectiveCondition");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.objectiveType || forceIsSet) {
        field.Name = "objectiveType";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)ObjectiveType);
        oprot.WriteFieldEnd();
      }
      if (Value != null && (__isset.value || forceIsSet)) {
        field.Name = "value";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Value.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Types != null && (__isset.types || forceIsSet)) {
        field.Name = "types";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I32, Types.Count));
          foreach (CardType _iter18 in Types)
          {
            oprot.WriteI32((int)_iter18);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (SubTypes != null && (__isset.subTypes || forceIsSet)) {
        field.Name = "subTypes";
        field.Type = TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I32, SubTypes.Count));
          foreach (CardSubType _iter19 in SubTypes)
          {
            oprot.WriteI32((int)_iter19);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.subtypeBooleanOperator || forceIsSet) {
        field.Name = "subtypeBooleanOperator";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)SubtypeBooleanOperator);
        oprot.WriteFieldEnd();
      }
      if (ManaColors != null && (__isset.manaColors || forceIsSet)) {
        field.Name = "manaColors";
        field.Type = TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        ManaColors.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (EvergreenTypes != null && (__isset.evergreenTypes || forceIsSet)) {
        field.Name = "evergreenTypes";
        field.Type = TType.List;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I32, EvergreenTypes.Count));
          foreach (EvergreenType _iter20 in EvergreenTypes)
          {
            oprot.WriteI32((int)_iter20);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.evergreenVar || forceIsSet) {
        field.Name = "evergreenVar";
        field.Type = TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)EvergreenVar);
        oprot.WriteFieldEnd();
      }
      if (Rarities != null && (__isset.rarities || forceIsSet)) {
        field.Name = "rarities";
        field.Type = TType.List;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I32, Rarities.Count));
          foreach (Rarity _iter21 in Rarities)
          {
            oprot.WriteI32((int)_iter21);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Tags != null && (__isset.tags || forceIsSet)) {
        field.Name = "tags";
        field.Type = TType.List;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, Tags.Count));
          foreach (string _iter22 in Tags)
          {
            oprot.WriteString(_iter22);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ConvertedCost != null && (__isset.convertedCost || forceIsSet)) {
        field.Name = "convertedCost";
        field.Type = TType.Struct;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        ConvertedCost.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (BasePower != null && (__isset.basePower || forceIsSet)) {
        field.Name = "basePower";
        field.Type = TType.Struct;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        BasePower.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (BaseToughness != null && (__isset.baseToughness || forceIsSet)) {
        field.Name = "baseToughness";
        field.Type = TType.Struct;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        BaseToughness.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (BaseShield != null && (__isset.baseShield || forceIsSet)) {
        field.Name = "baseShield";
        field.Type = TType.Struct;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        BaseShield.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (EntityIds != null && (__isset.entityIds || forceIsSet)) {
        field.Name = "entityIds";
        field.Type = TType.List;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, EntityIds.Count));
          foreach (string _iter23 in EntityIds)
          {
            oprot.WriteString(_iter23);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.ignoreTokens || forceIsSet) {
        field.Name = "ignoreTokens";
        field.Type = TType.Bool;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(IgnoreTokens);
        oprot.WriteFieldEnd();
      }
      if (__isset.extraBoolValue || forceIsSet) {
        field.Name = "extraBoolValue";
        field.Type = TType.Bool;
        field.ID = 17;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(ExtraBoolValue);
        oprot.WriteFieldEnd();
      }
      if (EventTeamResult != null && (__isset.eventTeamResult || forceIsSet)) {
        field.Name = "eventTeamResult";
        field.Type = TType.Struct;
        field.ID = 18;
        oprot.WriteFieldBegin(field);
        EventTeamResult.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ObjectiveCondition(");
      bool __first = true;
      if (__isset.objectiveType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ObjectiveType: ");
        __sb.Append(ObjectiveType);
      }
      if (Value != null && __isset.value) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Value: ");
        __sb.Append(Value== null ? "<null>" : Value.ToString());
      }
      if (Types != null && __isset.types) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Types: ");
        __sb.Append(Types);
      }
      if (SubTypes != null && __isset.subTypes) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SubTypes: ");
        __sb.Append(SubTypes);
      }
      if (__isset.subtypeBooleanOperator) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SubtypeBooleanOperator: ");
        __sb.Append(SubtypeBooleanOperator);
      }
      if (ManaColors != null && __isset.manaColors) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ManaColors: ");
        __sb.Append(ManaColors== null ? "<null>" : ManaColors.ToString());
      }
      if (EvergreenTypes != null && __isset.evergreenTypes) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EvergreenTypes: ");
        __sb.Append(EvergreenTypes);
      }
      if (__isset.evergreenVar) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EvergreenVar: ");
        __sb.Append(EvergreenVar);
      }
      if (Rarities != null && __isset.rarities) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Rarities: ");
        __sb.Append(Rarities);
      }
      if (Tags != null && __isset.tags) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Tags: ");
        __sb.Append(Tags);
      }
      if (ConvertedCost != null && __isset.convertedCost) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ConvertedCost: ");
        __sb.Append(ConvertedCost== null ? "<null>" : ConvertedCost.ToString());
      }
      if (BasePower != null && __isset.basePower) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BasePower: ");
        __sb.Append(BasePower== null ? "<null>" : BasePower.ToString());
      }
      if (BaseToughness != null && __isset.baseToughness) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BaseToughness: ");
        __sb.Append(BaseToughness== null ? "<null>" : BaseToughness.ToString());
      }
      if (BaseShield != null && __isset.baseShield) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BaseShield: ");
        __sb.Append(BaseShield== null ? "<null>" : BaseShield.ToString());
      }
      if (EntityIds != null && __isset.entityIds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EntityIds: ");
        __sb.Append(EntityIds);
      }
      if (__isset.ignoreTokens) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("IgnoreTokens: ");
        __sb.Append(IgnoreTokens);
      }
      if (__isset.extraBoolValue) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ExtraBoolValue: ");
        __sb.Append(ExtraBoolValue);
      }
      if (EventTeamResult != null && __isset.eventTeamResult) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EventTeamResult: ");
        __sb.Append(EventTeamResult== null ? "<null>" : EventTeamResult.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
