using System;
using System.Collections.Generic;
using System.Text;
using Thrift.Protocol;

namespace MTGPQ.Service
{
  // What a call that changes the player answers: the profile, the inventory and the rewards it gave.
  [Serializable]
  public class MagicContext : TBase
  {
    private ServerProfile _profile;
    private List<ServerItem> _inventory;
    private List<ObjectiveRewardLog> _objectiveRewardLogList;
    private ServerExtendedUserEvent _extendedUserEvent;

    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool profile;
      public bool inventory;
      public bool objectiveRewardLogList;
      public bool extendedUserEvent;
    }

    public MagicContext() {
    }

    public ServerProfile Profile {
      get {
        return _profile;
      }
      set {
        __isset.profile = true;
        this._profile = value;
      }
    }

    public List<ServerItem> Inventory {
      get {
        return _inventory;
      }
      set {
        __isset.inventory = true;
        this._inventory = value;
      }
    }

    public List<ObjectiveRewardLog> ObjectiveRewardLogList {
      get {
        return _objectiveRewardLogList;
      }
      set {
        __isset.objectiveRewardLogList = true;
        this._objectiveRewardLogList = value;
      }
    }

    // The player's event after a fight of the event
    public ServerExtendedUserEvent ExtendedUserEvent {
      get {
        return _extendedUserEvent;
      }
      set {
        __isset.extendedUserEvent = true;
        this._extendedUserEvent = value;
      }
    }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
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
              Inventory = new List<ServerItem>();
              TList _list2 = iprot.ReadListBegin();
              for (int _i2 = 0; _i2 < _list2.Count; ++_i2)
              {
                ServerItem _elem2 = new ServerItem();
                _elem2.Read(iprot);
                Inventory.Add(_elem2);
              }
              iprot.ReadListEnd();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.List) {
              ObjectiveRewardLogList = new List<ObjectiveRewardLog>();
              TList _list3 = iprot.ReadListBegin();
              for (int _i3 = 0; _i3 < _list3.Count; ++_i3)
              {
                ObjectiveRewardLog _elem3 = new ObjectiveRewardLog();
                _elem3.Read(iprot);
                ObjectiveRewardLogList.Add(_elem3);
              }
              iprot.ReadListEnd();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              ExtendedUserEvent = new ServerExtendedUserEvent();
              ExtendedUserEvent.Read(iprot);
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

    public void Write(TProtocol oprot, bool forceIsSet = false) {
      TStruct struc = new TStruct("MagicContext");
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
        oprot.WriteListBegin(new TList(TType.Struct, Inventory.Count));
        foreach (ServerItem _iter2 in Inventory)
        {
          _iter2.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (ObjectiveRewardLogList != null && (__isset.objectiveRewardLogList || forceIsSet)) {
        field.Name = "objectiveRewardLogList";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new TList(TType.Struct, ObjectiveRewardLogList.Count));
        foreach (ObjectiveRewardLog _iter3 in ObjectiveRewardLogList)
        {
          _iter3.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (ExtendedUserEvent != null && (__isset.extendedUserEvent || forceIsSet)) {
        field.Name = "extendedUserEvent";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        ExtendedUserEvent.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("MagicContext(");
      bool __first = true;
      if (Profile != null && __isset.profile) {
        if (!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Profile: ");
        __sb.Append(Profile);
      }
      if (Inventory != null && __isset.inventory) {
        if (!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Inventory: ");
        __sb.Append(string.Join(", ", Inventory));
      }
      if (ObjectiveRewardLogList != null && __isset.objectiveRewardLogList) {
        if (!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ObjectiveRewardLogList: ");
        __sb.Append(string.Join(", ", ObjectiveRewardLogList));
      }
      if (ExtendedUserEvent != null && __isset.extendedUserEvent) {
        if (!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ExtendedUserEvent: ");
        __sb.Append(ExtendedUserEvent);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
