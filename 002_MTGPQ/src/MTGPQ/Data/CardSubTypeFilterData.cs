using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Data
{
  [Serializable]
  public class CardSubTypeFilterData : TBase
  {
    private List<CardSubType> _cardSubTypes;
    private BooleanOperator _operator;

    public List<CardSubType> CardSubTypes
    {
      get
      {
        return _cardSubTypes;
      }
      set
      {
        __isset.cardSubTypes = true;
        this._cardSubTypes = value;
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


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool cardSubTypes;
      public bool @operator;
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
                CardSubTypes = new List<CardSubType>();
                TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  CardSubType _elem2 = default(CardSubType);
                  _elem2 = (CardSubType)iprot.ReadI32();
                  CardSubTypes.Add(_elem2);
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
      TStruct struc = new TStruct("CardSubTypeFilterData");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (CardSubTypes != null && (__isset.cardSubTypes || forceIsSet)) {
        field.Name = "cardSubTypes";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I32, CardSubTypes.Count));
          foreach (CardSubType _iter3 in CardSubTypes)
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
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("CardSubTypeFilterData(");
      bool __first = true;
      if (CardSubTypes != null && __isset.cardSubTypes) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CardSubTypes: ");
        __sb.Append(CardSubTypes);
      }
      if (__isset.@operator) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Operator: ");
        __sb.Append(Operator);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
