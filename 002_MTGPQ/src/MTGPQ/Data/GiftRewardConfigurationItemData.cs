using System;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Data
{
  [Serializable]
  public class GiftRewardConfigurationItemData : TBase
  {
    private string _id;
    private bool _notify;
    private string _notificationKey;
    private int _delay;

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

    public bool Notify
    {
      get
      {
        return _notify;
      }
      set
      {
        __isset.notify = true;
        this._notify = value;
      }
    }

    public string NotificationKey
    {
      get
      {
        return _notificationKey;
      }
      set
      {
        __isset.notificationKey = true;
        this._notificationKey = value;
      }
    }

    public int Delay
    {
      get
      {
        return _delay;
      }
      set
      {
        __isset.delay = true;
        this._delay = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool notify;
      public bool notificationKey;
      public bool delay;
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
            if (field.Type == TType.Bool) {
              Notify = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              NotificationKey = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              Delay = iprot.ReadI32();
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
      TStruct struc = new TStruct("GiftRewardConfigurationItemData");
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
      if (__isset.notify || forceIsSet) {
        field.Name = "notify";
        field.Type = TType.Bool;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Notify);
        oprot.WriteFieldEnd();
      }
      if (NotificationKey != null && (__isset.notificationKey || forceIsSet)) {
        field.Name = "notificationKey";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(NotificationKey);
        oprot.WriteFieldEnd();
      }
      if (__isset.delay || forceIsSet) {
        field.Name = "delay";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Delay);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("GiftRewardConfigurationItemData(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (__isset.notify) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Notify: ");
        __sb.Append(Notify);
      }
      if (NotificationKey != null && __isset.notificationKey) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("NotificationKey: ");
        __sb.Append(NotificationKey);
      }
      if (__isset.delay) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Delay: ");
        __sb.Append(Delay);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
