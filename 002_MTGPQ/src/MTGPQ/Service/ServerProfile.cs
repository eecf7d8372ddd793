using System;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Service
{
  [Serializable]
  public class ServerProfile : TBase
  {
    private int _account_id;
    private string _properties;
    private TutorialInfo _tutorial;
    private PlayerVipInfo _vip;
    private string _username;

    public int Account_id
    {
      get
      {
        return _account_id;
      }
      set
      {
        __isset.account_id = true;
        this._account_id = value;
      }
    }

    public string Properties
    {
      get
      {
        return _properties;
      }
      set
      {
        __isset.properties = true;
        this._properties = value;
      }
    }

    public TutorialInfo Tutorial
    {
      get
      {
        return _tutorial;
      }
      set
      {
        __isset.tutorial = true;
        this._tutorial = value;
      }
    }

    public PlayerVipInfo Vip
    {
      get
      {
        return _vip;
      }
      set
      {
        __isset.vip = true;
        this._vip = value;
      }
    }

    // The name the player chose (none until then)
    public string Username
    {
      get
      {
        return _username;
      }
      set
      {
        __isset.username = true;
        this._username = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool account_id;
      public bool properties;
      public bool tutorial;
      public bool vip;
      public bool username;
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
              Account_id = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              Properties = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              Tutorial = new TutorialInfo();
              Tutorial.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              Vip = new PlayerVipInfo();
              Vip.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String) {
              Username = iprot.ReadString();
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
      TStruct struc = new TStruct("ServerProfile");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.account_id || forceIsSet) {
        field.Name = "account_id";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Account_id);
        oprot.WriteFieldEnd();
      }
      if (Properties != null && (__isset.properties || forceIsSet)) {
        field.Name = "properties";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Properties);
        oprot.WriteFieldEnd();
      }
      if (Tutorial != null && (__isset.tutorial || forceIsSet)) {
        field.Name = "tutorial";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        Tutorial.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Vip != null && (__isset.vip || forceIsSet)) {
        field.Name = "vip";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        Vip.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Username != null && (__isset.username || forceIsSet)) {
        field.Name = "username";
        field.Type = TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Username);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ServerProfile(");
      bool __first = true;
      if (__isset.account_id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Account_id: ");
        __sb.Append(Account_id);
      }
      if (Properties != null && __isset.properties) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Properties: ");
        __sb.Append(Properties);
      }
      if (Tutorial != null && __isset.tutorial) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Tutorial: ");
        __sb.Append(Tutorial== null ? "<null>" : Tutorial.ToString());
      }
      if (Vip != null && __isset.vip) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Vip: ");
        __sb.Append(Vip== null ? "<null>" : Vip.ToString());
      }
      if (Username != null && __isset.username) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Username: ");
        __sb.Append(Username);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
