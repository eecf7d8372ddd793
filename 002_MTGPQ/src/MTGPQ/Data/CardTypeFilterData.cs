using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Data
{
  [Serializable]
  public class CardTypeFilterData : TBase
  {
    private List<CardType> _cardTypes;
    private BooleanOperator _operator;

    public List<CardType> CardTypes
    {
      get
      {
        return _cardTypes;
      }
      set
      {
        __isset.cardTypes = true;
        this._cardTypes = value;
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
      public bool cardTypes;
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
                CardTypes = new List<CardType>();
                TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  CardType _elem2 = default(CardType);
                  _elem2 = (CardType)iprot.ReadI32();
                  CardTypes.Add(_elem2);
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
      TStruct struc = new TStruct("CardTypeFilterData");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (CardTypes != null && (__isset.cardTypes || forceIsSet)) {
        field.Name = "cardTypes";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I32, CardTypes.Count));
          foreach (CardType _iter3 in CardTypes)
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
      StringBuilder __sb = new StringBuilder("CardTypeFilterData(");
      bool __first = true;
      if (CardTypes != null && __isset.cardTypes) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CardTypes: ");
        __sb.Append(CardTypes);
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
