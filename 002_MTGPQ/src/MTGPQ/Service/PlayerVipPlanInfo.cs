using System;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using MTGPQ.Data;

namespace MTGPQ.Service
{
  [Serializable]
  public class PlayerVipPlanInfo : TBase
  {
    private VIPType _type;
    private int _tier;
    private string _start_at;
    private string _expire_at;
    private bool _isAutoRenew;

    public VIPType Type
    {
      get
      {
        return _type;
      }
      set
      {
        __isset.type = true;
        this._type = value;
      }
    }

    public int Tier
    {
      get
      {
        return _tier;
      }
      set
      {
        __isset.tier = true;
        this._tier = value;
      }
    }

    public string Start_at
    {
      get
      {
        return _start_at;
      }
      set
      {
        __isset.start_at = true;
        this._start_at = value;
      }
    }

    public string Expire_at
    {
      get
      {
        return _expire_at;
      }
      set
      {
        __isset.expire_at = true;
        this._expire_at = value;
      }
    }

    public bool IsAutoRenew
    {
      get
      {
        return _isAutoRenew;
      }
      set
      {
        __isset.isAutoRenew = true;
        this._isAutoRenew = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool type;
      public bool tier;
      public bool start_at;
      public bool expire_at;
      public bool isAutoRenew;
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
              Type = (VIPType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              Tier = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              Start_at = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              Expire_at = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Bool) {
              IsAutoRenew = iprot.ReadBool();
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
      TStruct struc = new TStruct("PlayerVipPlanInfo");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.type || forceIsSet) {
        field.Name = "type";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Type);
        oprot.WriteFieldEnd();
      }
      if (__isset.tier || forceIsSet) {
        field.Name = "tier";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Tier);
        oprot.WriteFieldEnd();
      }
      if (Start_at != null && (__isset.start_at || forceIsSet)) {
        field.Name = "start_at";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Start_at);
        oprot.WriteFieldEnd();
      }
      if (Expire_at != null && (__isset.expire_at || forceIsSet)) {
        field.Name = "expire_at";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Expire_at);
        oprot.WriteFieldEnd();
      }
      if (__isset.isAutoRenew || forceIsSet) {
        field.Name = "isAutoRenew";
        field.Type = TType.Bool;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(IsAutoRenew);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("PlayerVipPlanInfo(");
      bool __first = true;
      if (__isset.type) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Type: ");
        __sb.Append(Type);
      }
      if (__isset.tier) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Tier: ");
        __sb.Append(Tier);
      }
      if (Start_at != null && __isset.start_at) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Start_at: ");
        __sb.Append(Start_at);
      }
      if (Expire_at != null && __isset.expire_at) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Expire_at: ");
        __sb.Append(Expire_at);
      }
      if (__isset.isAutoRenew) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("IsAutoRenew: ");
        __sb.Append(IsAutoRenew);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
