using System;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Data
{
  [Serializable]
  public class ClampVariableData : TBase
  {
    private bool _enableMaxValue;
    private int _maxValue;

    public bool EnableMaxValue
    {
      get
      {
        return _enableMaxValue;
      }
      set
      {
        __isset.enableMaxValue = true;
        this._enableMaxValue = value;
      }
    }

    public int MaxValue
    {
      get
      {
        return _maxValue;
      }
      set
      {
        __isset.maxValue = true;
        this._maxValue = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool enableMaxValue;
      public bool maxValue;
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
            if (field.Type == TType.Bool) {
              EnableMaxValue = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              MaxValue = iprot.ReadI32();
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
      TStruct struc = new TStruct("ClampVariableData");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.enableMaxValue || forceIsSet) {
        field.Name = "enableMaxValue";
        field.Type = TType.Bool;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(EnableMaxValue);
        oprot.WriteFieldEnd();
      }
      if (__isset.maxValue || forceIsSet) {
        field.Name = "maxValue";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(MaxValue);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ClampVariableData(");
      bool __first = true;
      if (__isset.enableMaxValue) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EnableMaxValue: ");
        __sb.Append(EnableMaxValue);
      }
      if (__isset.maxValue) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MaxValue: ");
        __sb.Append(MaxValue);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
