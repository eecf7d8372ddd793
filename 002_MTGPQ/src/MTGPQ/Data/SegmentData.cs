using System;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Data
{
  [Serializable]
  public class SegmentData : TBase
  {
    private string _name;
    private BooleanOperator _operator;
    private bool _isSeparator;

    public string Name
    {
      get
      {
        return _name;
      }
      set
      {
        __isset.name = true;
        this._name = value;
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

    public bool IsSeparator
    {
      get
      {
        return _isSeparator;
      }
      set
      {
        __isset.isSeparator = true;
        this._isSeparator = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool name;
      public bool @operator;
      public bool isSeparator;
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
            if (field.Type == TType.String) {
              Name = iprot.ReadString();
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
              IsSeparator = iprot.ReadBool();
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
      TStruct struc = new TStruct("SegmentData");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Name != null && (__isset.name || forceIsSet)) {
        field.Name = "name";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Name);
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
      if (__isset.isSeparator || forceIsSet) {
        field.Name = "isSeparator";
        field.Type = TType.Bool;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(IsSeparator);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("SegmentData(");
      bool __first = true;
      if (Name != null && __isset.name) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Name: ");
        __sb.Append(Name);
      }
      if (__isset.@operator) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Operator: ");
        __sb.Append(Operator);
      }
      if (__isset.isSeparator) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("IsSeparator: ");
        __sb.Append(IsSeparator);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
