using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Service
{
  [Serializable]
  public class ServiceResponseEndGame : TBase
  {
    private ServerProfile _profile;
    private List<ServerItem> _inventory;
    private List<ServerExpItem> _xpChanges;
    private List<int> _masteredCardIds;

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

    public List<ServerExpItem> XpChanges
    {
      get
      {
        return _xpChanges;
      }
      set
      {
        __isset.xpChanges = true;
        this._xpChanges = value;
      }
    }

    public List<int> MasteredCardIds
    {
      get
      {
        return _masteredCardIds;
      }
      set
      {
        __isset.masteredCardIds = true;
        this._masteredCardIds = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool profile;
      public bool inventory;
      public bool xpChanges;
      public bool masteredCardIds;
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
          case 3:
            if (field.Type == TType.List) {
              {
                XpChanges = new List<ServerExpItem>();
                TList _list3 = iprot.ReadListBegin();
                for( int _i4 = 0; _i4 < _list3.Count; ++_i4)
                {
                  ServerExpItem _elem5;
                  _elem5 = new ServerExpItem();
                  _elem5.Read(iprot);
                  XpChanges.Add(_elem5);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.List) {
              {
                MasteredCardIds = new List<int>();
                TList _list6 = iprot.ReadListBegin();
                for( int _i7 = 0; _i7 < _list6.Count; ++_i7)
                {
                  int _elem8;
                  _elem8 = iprot.ReadI32();
                  MasteredCardIds.Add(_elem8);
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
      TStruct struc = new TStruct("ServiceResponseEndGame");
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
          foreach (ServerItem _iter9 in Inventory)
          {
            _iter9.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (XpChanges != null && (__isset.xpChanges || forceIsSet)) {
        field.Name = "xpChanges";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, XpChanges.Count));
          foreach (ServerExpItem _iter10 in XpChanges)
          {
            _iter10.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (MasteredCardIds != null && (__isset.masteredCardIds || forceIsSet)) {
        field.Name = "masteredCardIds";
        field.Type = TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I32, MasteredCardIds.Count));
          foreach (int _iter11 in MasteredCardIds)
          {
            oprot.WriteI32(_iter11);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ServiceResponseEndGame(");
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
      if (XpChanges != null && __isset.xpChanges) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("XpChanges: ");
        __sb.Append(XpChanges);
      }
      if (MasteredCardIds != null && __isset.masteredCardIds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MasteredCardIds: ");
        __sb.Append(MasteredCardIds);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
