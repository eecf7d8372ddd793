using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Service
{
  [Serializable]
  public class ServiceResponseReferralInvite : TBase
  {
    private ServerProfile _profile;
    private List<ServerItem> _inventory;

    public ServerProfile Profile
    {
      get
      {
        return _profile;
      }
      set
      {
        __isset.profile = true;
        this._profile = value;
      }
    }

    public List<ServerItem> Inventory
    {
      get
      {
        return _inventory;
      }
      set
      {
        __isset.inventory = true;
        this._inventory = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool profile;
      public bool inventory;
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
            if (field.Type == TType.Struct) {
              Profile = new ServerProfile();
              Profile.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List) {
              {
                Inventory = new List<ServerItem>();
                TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  ServerItem _elem2;
                  _elem2 = new ServerItem();
                  _elem2.Read(iprot);
                  Inventory.Add(_elem2);
                }
                iprot.ReadListEnd();
              }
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
      TStruct struc = new TStruct("ServiceResponseReferralInvite");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Profile != null && (__isset.profile || forceIsSet)) {
        field.Name = "profile";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Profile.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Inventory != null && (__isset.inventory || forceIsSet)) {
        field.Name = "inventory";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Inventory.Count));
          foreach (ServerItem _iter3 in Inventory)
          {
            _iter3.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ServiceResponseReferralInvite(");
      bool __first = true;
      if (Profile != null && __isset.profile) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Profile: ");
        __sb.Append(Profile== null ? "<null>" : Profile.ToString());
      }
      if (Inventory != null && __isset.inventory) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Inventory: ");
        __sb.Append(Inventory);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
