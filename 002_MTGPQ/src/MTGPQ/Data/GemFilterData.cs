using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Data
{
  [Serializable]
  public class GemFilterData : TBase
  {
    private List<GemAbilityType> _gemAbilityTypes;
    private BooleanOperator _operator;
    private bool _giveMana;
    private GemDestroyPattern _destroyPattern;
    private bool _completeWithOtherColor;

    public List<GemAbilityType> GemAbilityTypes
    {
      get
      {
        return _gemAbilityTypes;
      }
      set
      {
        __isset.gemAbilityTypes = true;
        this._gemAbilityTypes = value;
      }
    }

    public BooleanOperator Operator
    {
      get
      {
        return _operator;
      }
      set
      {
        __isset.@operator = true;
        this._operator = value;
      }
    }

    public bool GiveMana
    {
      get
      {
        return _giveMana;
      }
      set
      {
        __isset.giveMana = true;
        this._giveMana = value;
      }
    }

    public GemDestroyPattern DestroyPattern
    {
      get
      {
        return _destroyPattern;
      }
      set
      {
        __isset.destroyPattern = true;
        this._destroyPattern = value;
      }
    }

    public bool CompleteWithOtherColor
    {
      get
      {
        return _completeWithOtherColor;
      }
      set
      {
        __isset.completeWithOtherColor = true;
        this._completeWithOtherColor = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool gemAbilityTypes;
      public bool @operator;
      public bool giveMana;
      public bool destroyPattern;
      public bool completeWithOtherColor;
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
                GemAbilityTypes = new List<GemAbilityType>();
                TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  GemAbilityType _elem2 = default(GemAbilityType);
                  _elem2 = (GemAbilityType)iprot.ReadI32();
                  GemAbilityTypes.Add(_elem2);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              Operator = (BooleanOperator)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Bool) {
              GiveMana = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              DestroyPattern = (GemDestroyPattern)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Bool) {
              CompleteWithOtherColor = iprot.ReadBool();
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
      TStruct struc = new TStruct("GemFilterData");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (GemAbilityTypes != null && (__isset.gemAbilityTypes || forceIsSet)) {
        field.Name = "gemAbilityTypes";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I32, GemAbilityTypes.Count));
          foreach (GemAbilityType _iter3 in GemAbilityTypes)
          {
            oprot.WriteI32((int)_iter3);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.@operator || forceIsSet) {
        field.Name = "operator";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Operator);
        oprot.WriteFieldEnd();
      }
      if (__isset.giveMana || forceIsSet) {
        field.Name = "giveMana";
        field.Type = TType.Bool;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(GiveMana);
        oprot.WriteFieldEnd();
      }
      if (__isset.destroyPattern || forceIsSet) {
        field.Name = "destroyPattern";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)DestroyPattern);
        oprot.WriteFieldEnd();
      }
      if (__isset.completeWithOtherColor || forceIsSet) {
        field.Name = "completeWithOtherColor";
        field.Type = TType.Bool;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(CompleteWithOtherColor);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("GemFilterData(");
      bool __first = true;
      if (GemAbilityTypes != null && __isset.gemAbilityTypes) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GemAbilityTypes: ");
        __sb.Append(GemAbilityTypes);
      }
      if (__isset.@operator) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Operator: ");
        __sb.Append(Operator);
      }
      if (__isset.giveMana) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GiveMana: ");
        __sb.Append(GiveMana);
      }
      if (__isset.destroyPattern) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DestroyPattern: ");
        __sb.Append(DestroyPattern);
      }
      if (__isset.completeWithOtherColor) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CompleteWithOtherColor: ");
        __sb.Append(CompleteWithOtherColor);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
