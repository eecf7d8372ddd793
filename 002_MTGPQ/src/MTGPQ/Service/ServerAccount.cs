using System;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Service
{
  [Serializable]
  public class ServerAccount : TBase
  {
    private int _account_id;
    private string _token;
    private string _identifier;
    private bool _is_new;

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

    public string Token
    {
      get
      {
        return _token;
      }
      set
      {
        __isset.token = true;
        this._token = value;
      }
    }

    public string Identifier
    {
      get
      {
        return _identifier;
      }
      set
      {
        __isset.identifier = true;
        this._identifier = value;
      }
    }

    public bool Is_new
    {
      get
      {
        return _is_new;
      }
      set
      {
        __isset.is_new = true;
        this._is_new = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool account_id;
      public bool token;
      public bool identifier;
      public bool is_new;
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
              Token = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              Identifier = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Bool) {
              Is_new = iprot.ReadBool();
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
      TStruct struc = new TStruct("ServerAccount");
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
      if (Token != null && (__isset.token || forceIsSet)) {
        field.Name = "token";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Token);
        oprot.WriteFieldEnd();
      }
      if (Identifier != null && (__isset.identifier || forceIsSet)) {
        field.Name = "identifier";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Identifier);
        oprot.WriteFieldEnd();
      }
      if (__isset.is_new || forceIsSet) {
        field.Name = "is_new";
        field.Type = TType.Bool;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Is_new);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ServerAccount(");
      bool __first = true;
      if (__isset.account_id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Account_id: ");
        __sb.Append(Account_id);
      }
      if (Token != null && __isset.token) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Token: ");
        __sb.Append(Token);
      }
      if (Identifier != null && __isset.identifier) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Identifier: ");
        __sb.Append(Identifier);
      }
      if (__isset.is_new) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Is_new: ");
        __sb.Append(Is_new);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
