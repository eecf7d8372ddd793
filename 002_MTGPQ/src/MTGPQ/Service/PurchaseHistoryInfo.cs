using System;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Service
{
  [Serializable]
  public class PurchaseHistoryInfo : TBase
  {
    private string _id;
    private long _lastPurchaseTime;
    private int _quantityPurchased;

    public string Id
    {
      get
      {
        return _id;
      }
      set
      {
        __isset.id = true;
        this._id = value;
      }
    }

    public long LastPurchaseTime
    {
      get
      {
        return _lastPurchaseTime;
      }
      set
      {
        __isset.lastPurchaseTime = true;
        this._lastPurchaseTime = value;
      }
    }

    public int QuantityPurchased
    {
      get
      {
        return _quantityPurchased;
      }
      set
      {
        __isset.quantityPurchased = true;
        this._quantityPurchased = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool lastPurchaseTime;
      public bool quantityPurchased;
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
              Id = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I64) {
              LastPurchaseTime = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              QuantityPurchased = iprot.ReadI32();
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
      TStruct struc = new TStruct("PurchaseHistoryInfo");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Id != null && (__isset.id || forceIsSet)) {
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      if (__isset.lastPurchaseTime || forceIsSet) {
        field.Name = "lastPurchaseTime";
        field.Type = TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(LastPurchaseTime);
        oprot.WriteFieldEnd();
      }
      if (__isset.quantityPurchased || forceIsSet) {
        field.Name = "quantityPurchased";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(QuantityPurchased);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("PurchaseHistoryInfo(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (__isset.lastPurchaseTime) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LastPurchaseTime: ");
        __sb.Append(LastPurchaseTime);
      }
      if (__isset.quantityPurchased) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("QuantityPurchased: ");
        __sb.Append(QuantityPurchased);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
