using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Data
{
  [Serializable]
  public class EvergreenTypeFilterData : TBase
  {
    private List<EvergreenType> _evergreenTypes;
    private BooleanOperator _operator;
    private LifeTimeType _lifeTimeType;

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

    public LifeTimeType LifeTimeType
    {
      get
      {
        return _lifeTimeType;
      }
      set
      {
        __isset.lifeTimeType = true;
        this._lifeTimeType = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool evergreenTypes;
      public bool @operator;
      public bool lifeTimeType;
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
                EvergreenTypes = new List<EvergreenType>();
                TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  EvergreenType _elem2 = default(EvergreenType);
                  _elem2 = (EvergreenType)iprot.ReadI32();
                  EvergreenTypes.Add(_elem2);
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
            if (field.Type == TType.I32) {
              LifeTimeType = (LifeTimeType)iprot.ReadI32();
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
      TStruct struc = new TStruct("EvergreenTypeFilterData");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (EvergreenTypes != null && (__isset.evergreenTypes || forceIsSet)) {
        field.Name = "evergreenTypes";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I32, EvergreenTypes.Count));
          foreach (EvergreenType _iter3 in EvergreenTypes)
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
      if (__isset.lifeTimeType || forceIsSet) {
        field.Name = "lifeTimeType";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)LifeTimeType);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("EvergreenTypeFilterData(");
      bool __first = true;
      if (EvergreenTypes != null && __isset.evergreenTypes) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EvergreenTypes: ");
        __sb.Append(EvergreenTypes);
      }
      if (__isset.@operator) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Operator: ");
        __sb.Append(Operator);
      }
      if (__isset.lifeTimeType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LifeTimeType: ");
        __sb.Append(LifeTimeType);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

    public List<EvergreenType> GetEvergreenTypes()
    {
      return EvergreenTypes;
    }

  }
}
