using System;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Data
{
  [Serializable]
  public class ConditionData : TBase
  {
    private ConditionType _conditionType;
    private FilterData _filter;
    private FilterData _filterDataExtra;
    private FilterData _additiveFilterData;
    private SourceType _sourceType;
    private TargetType _targetType;
    private StackPosition _position;
    private bool _extraBoolValue;
    private CompanionConditionType _companionConditionType;
    private VariableCountType _variableCountType;
    private EvenFilterType _evenFilterType;

    public ConditionType ConditionType
    {
      get
      {
        return _conditionType;
      }
      set
      {
        __isset.conditionType = true;
        this._conditionType = value;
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

    public FilterData FilterDataExtra
    {
      get
      {
        return _filterDataExtra;
      }
      set
      {
        __isset.filterDataExtra = true;
        this._filterDataExtra = value;
      }
    }

    public FilterData AdditiveFilterData
    {
      get
      {
        return _additiveFilterData;
      }
      set
      {
        __isset.additiveFilterData = true;
        this._additiveFilterData = value;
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

    public StackPosition Position
    {
      get
      {
        return _position;
      }
      set
      {
        __isset.position = true;
        this._position = value;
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

    public CompanionConditionType CompanionConditionType
    {
      get
      {
        return _companionConditionType;
      }
      set
      {
        __isset.companionConditionType = true;
        this._companionConditionType = value;
      }
    }

    public VariableCountType VariableCountType
    {
      get
      {
        return _variableCountType;
      }
      set
      {
        __isset.variableCountType = true;
        this._variableCountType = value;
      }
    }

    public EvenFilterType EvenFilterType
    {
      get
      {
        return _evenFilterType;
      }
      set
      {
        __isset.evenFilterType = true;
        this._evenFilterType = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool conditionType;
      public bool filter;
      public bool filterDataExtra;
      public bool additiveFilterData;
      public bool sourceType;
      public bool targetType;
      public bool position;
      public bool extraBoolValue;
      public bool companionConditionType;
      public bool variableCountType;
      public bool evenFilterType;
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
              ConditionType = (ConditionType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              Filter = new FilterData();
              Filter.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              FilterDataExtra = new FilterData();
              FilterDataExtra.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              AdditiveFilterData = new FilterData();
              AdditiveFilterData.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              SourceType = (SourceType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
              TargetType = (TargetType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32) {
              Position = (StackPosition)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.Bool) {
              ExtraBoolValue = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.I32) {
              CompanionConditionType = (CompanionConditionType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.I32) {
              VariableCountType = (VariableCountType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.I32) {
              EvenFilterType = (EvenFilterType)iprot.ReadI32();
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
      TStruct struc = new TStruct("ConditionData");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.conditionType || forceIsSet) {
        field.Name = "conditionType";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)ConditionType);
        oprot.WriteFieldEnd();
      }
      if (Filter != null && (__isset.filter || forceIsSet)) {
        field.Name = "filter";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Filter.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (FilterDataExtra != null && (__isset.filterDataExtra || forceIsSet)) {
        field.Name = "filterDataExtra";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        FilterDataExtra.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (AdditiveFilterData != null && (__isset.additiveFilterData || forceIsSet)) {
        field.Name = "additiveFilterData";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        AdditiveFilterData.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.sourceType || forceIsSet) {
        field.Name = "sourceType";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)SourceType);
        oprot.WriteFieldEnd();
      }
      if (__isset.targetType || forceIsSet) {
        field.Name = "targetType";
        field.Type = TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)TargetType);
        oprot.WriteFieldEnd();
      }
      if (__isset.position || forceIsSet) {
        field.Name = "position";
        field.Type = TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Position);
        oprot.WriteFieldEnd();
      }
      if (__isset.extraBoolValue || forceIsSet) {
        field.Name = "extraBoolValue";
        field.Type = TType.Bool;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(ExtraBoolValue);
        oprot.WriteFieldEnd();
      }
      if (__isset.companionConditionType || forceIsSet) {
        field.Name = "companionConditionType";
        field.Type = TType.I32;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)CompanionConditionType);
        oprot.WriteFieldEnd();
      }
      if (__isset.variableCountType || forceIsSet) {
        field.Name = "variableCountType";
        field.Type = TType.I32;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)VariableCountType);
        oprot.WriteFieldEnd();
      }
      if (__isset.evenFilterType || forceIsSet) {
        field.Name = "evenFilterType";
        field.Type = TType.I32;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)EvenFilterType);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ConditionData(");
      bool __first = true;
      if (__isset.conditionType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ConditionType: ");
        __sb.Append(ConditionType);
      }
      if (Filter != null && __isset.filter) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Filter: ");
        __sb.Append(Filter== null ? "<null>" : Filter.ToString());
      }
      if (FilterDataExtra != null && __isset.filterDataExtra) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FilterDataExtra: ");
        __sb.Append(FilterDataExtra== null ? "<null>" : FilterDataExtra.ToString());
      }
      if (AdditiveFilterData != null && __isset.additiveFilterData) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AdditiveFilterData: ");
        __sb.Append(AdditiveFilterData== null ? "<null>" : AdditiveFilterData.ToString());
      }
      if (__isset.sourceType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SourceType: ");
        __sb.Append(SourceType);
      }
      if (__isset.targetType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TargetType: ");
        __sb.Append(TargetType);
      }
      if (__isset.position) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Position: ");
        __sb.Append(Position);
      }
      if (__isset.extraBoolValue) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ExtraBoolValue: ");
        __sb.Append(ExtraBoolValue);
      }
      if (__isset.companionConditionType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CompanionConditionType: ");
        __sb.Append(CompanionConditionType);
      }
      if (__isset.variableCountType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("VariableCountType: ");
        __sb.Append(VariableCountType);
      }
      if (__isset.evenFilterType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EvenFilterType: ");
        __sb.Append(EvenFilterType);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
