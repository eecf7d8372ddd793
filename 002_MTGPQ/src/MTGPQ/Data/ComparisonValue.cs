using System;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Data
{
  [Serializable]
  public class ComparisonValue : TBase
  {
    private ComparisonType _comparisonType;
    private int _value;
    private int _max;
    private VariableCountData _variableCountData;

    public ComparisonType ComparisonType
    {
      get
      {
        return _comparisonType;
      }
      set
      {
        __isset.comparisonType = true;
        this._comparisonType = value;
      }
    }

    public int Value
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

    public int Max
    {
      get
      {
        return _max;
      }
      set
      {
        __isset.max = true;
        this._max = value;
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


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool comparisonType;
      public bool value;
      public bool max;
      public bool variableCountData;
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
              ComparisonType = (ComparisonType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              Value = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              Max = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              VariableCountData = new VariableCountData();
              VariableCountData.Read(iprot);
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
      TStruct struc = new TStruct("ComparisonValue");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.comparisonType || forceIsSet) {
        field.Name = "comparisonType";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)ComparisonType);
        oprot.WriteFieldEnd();
      }
      if (__isset.value || forceIsSet) {
        field.Name = "value";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Value);
        oprot.WriteFieldEnd();
      }
      if (__isset.max || forceIsSet) {
        field.Name = "max";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Max);
        oprot.WriteFieldEnd();
      }
      if (VariableCountData != null && (__isset.variableCountData || forceIsSet)) {
        field.Name = "variableCountData";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        VariableCountData.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ComparisonValue(");
      bool __first = true;
      if (__isset.comparisonType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ComparisonType: ");
        __sb.Append(ComparisonType);
      }
      if (__isset.value) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Value: ");
        __sb.Append(Value);
      }
      if (__isset.max) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Max: ");
        __sb.Append(Max);
      }
      if (VariableCountData != null && __isset.variableCountData) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("VariableCountData: ");
        __sb.Append(VariableCountData== null ? "<null>" : VariableCountData.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

    public int GetValue(MTGPQ.Abilities.AbilityEventData abilityEventData = null)
    {
      if (VariableCountData != null && VariableCountData.VariableCountType != VariableCountType.None && abilityEventData != null)
      {
        return MTGPQ.VariableCountUtilities.Count(VariableCountData, abilityEventData);
      }
      return Value;
    }

    public bool Check(int value, MTGPQ.Abilities.AbilityEventData abilityEventData = null)
    {
      int target = GetValue(abilityEventData);
      switch (ComparisonType)
      {
        case ComparisonType.GreaterEqual: return value >= target;
        case ComparisonType.LessEqual: return value <= target;
        case ComparisonType.Greater: return value > target;
        case ComparisonType.Less: return value < target;
        case ComparisonType.Equal: return value == target;
        case ComparisonType.DifferenceGreaterEqual: return System.Math.Abs(value) >= target;
        case ComparisonType.Range: return value >= target && value <= Max;
        case ComparisonType.Even: return value % 2 == 0;
        case ComparisonType.Odd: return value % 2 != 0;
      }
      return true;
    }

  }
}
