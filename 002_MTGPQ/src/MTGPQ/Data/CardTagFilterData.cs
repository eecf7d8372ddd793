using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Data
{
  [Serializable]
  public class CardTagFilterData : TBase
  {
    private List<string> _tags;
    private BooleanOperator _operator;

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
      public bool tags;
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
                Tags = new List<string>();
                TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  string _elem2;
                  _elem2 = iprot.ReadString();
                  Tags.Add(_elem2);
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
      TStruct struc = new TStruct("CardTagFilterData");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Tags != null && (__isset.tags || forceIsSet)) {
        field.Name = "tags";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, Tags.Count));
          foreach (string _iter3 in Tags)
          {
            oprot.WriteString(_iter3);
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
      StringBuilder __sb = new StringBuilder("CardTagFilterData(");
      bool __first = true;
      if (Tags != null && __isset.tags) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Tags: ");
        __sb.Append(Tags);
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
