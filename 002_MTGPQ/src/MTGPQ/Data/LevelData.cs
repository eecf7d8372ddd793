using System;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Data
{
  [Serializable]
  public class LevelData : TBase
  {
    private int _totalExp;
    private int _additionalExp;

    public int TotalExp
    {
      get
      {
        return _totalExp;
      }
      set
      {
        __isset.totalExp = true;
        this._totalExp = value;
      }
    }

    public int AdditionalExp
    {
      get
      {
        return _additionalExp;
      }
      set
      {
        __isset.additionalExp = true;
        this._additionalExp = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool totalExp;
      public bool additionalExp;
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
              TotalExp = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              AdditionalExp = iprot.ReadI32();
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
      TStruct struc = new TStruct("LevelData");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.totalExp || forceIsSet) {
        field.Name = "totalExp";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TotalExp);
        oprot.WriteFieldEnd();
      }
      if (__isset.additionalExp || forceIsSet) {
        field.Name = "additionalExp";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(AdditionalExp);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("LevelData(");
      bool __first = true;
      if (__isset.totalExp) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TotalExp: ");
        __sb.Append(TotalExp);
      }
      if (__isset.additionalExp) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AdditionalExp: ");
        __sb.Append(AdditionalExp);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
