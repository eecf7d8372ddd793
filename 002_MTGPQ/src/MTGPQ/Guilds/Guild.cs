using System;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Guilds
{
  [Serializable]
  public class Guild : TBase
  {
    private int _id;
    private string _name;
    private string _iconId;
    private bool _isPrivate;
    private string _createdAt;
    private bool _hasLeaderChanged;

    public int Id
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

    public string Name
    {
      get
      {
        return _name;
      }
      set
      {
        __isset.name = true;
        this._name = value;
      }
    }

    public string IconId
    {
      get
      {
        return _iconId;
      }
      set
      {
        __isset.iconId = true;
        this._iconId = value;
      }
    }

    public bool IsPrivate
    {
      get
      {
        return _isPrivate;
      }
      set
      {
        __isset.isPrivate = true;
        this._isPrivate = value;
      }
    }

    public string CreatedAt
    {
      get
      {
        return _createdAt;
      }
      set
      {
        __isset.createdAt = true;
        this._createdAt = value;
      }
    }

    public bool HasLeaderChanged
    {
      get
      {
        return _hasLeaderChanged;
      }
      set
      {
        __isset.hasLeaderChanged = true;
        this._hasLeaderChanged = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool name;
      public bool iconId;
      public bool isPrivate;
      public bool createdAt;
      public bool hasLeaderChanged;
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
              Id = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              Name = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              IconId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Bool) {
              IsPrivate = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String) {
              CreatedAt = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Bool) {
              HasLeaderChanged = iprot.ReadBool();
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
      TStruct struc = new TStruct("Guild");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.id || forceIsSet) {
        field.Name = "id";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Id);
        oprot.WriteFieldEnd();
      }
      if (Name != null && (__isset.name || forceIsSet)) {
        field.Name = "name";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Name);
        oprot.WriteFieldEnd();
      }
      if (IconId != null && (__isset.iconId || forceIsSet)) {
        field.Name = "iconId";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(IconId);
        oprot.WriteFieldEnd();
      }
      if (__isset.isPrivate || forceIsSet) {
        field.Name = "isPrivate";
        field.Type = TType.Bool;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(IsPrivate);
        oprot.WriteFieldEnd();
      }
      if (CreatedAt != null && (__isset.createdAt || forceIsSet)) {
        field.Name = "createdAt";
        field.Type = TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(CreatedAt);
        oprot.WriteFieldEnd();
      }
      if (__isset.hasLeaderChanged || forceIsSet) {
        field.Name = "hasLeaderChanged";
        field.Type = TType.Bool;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(HasLeaderChanged);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("Guild(");
      bool __first = true;
      if (__isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (Name != null && __isset.name) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Name: ");
        __sb.Append(Name);
      }
      if (IconId != null && __isset.iconId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("IconId: ");
        __sb.Append(IconId);
      }
      if (__isset.isPrivate) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("IsPrivate: ");
        __sb.Append(IsPrivate);
      }
      if (CreatedAt != null && __isset.createdAt) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CreatedAt: ");
        __sb.Append(CreatedAt);
      }
      if (__isset.hasLeaderChanged) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("HasLeaderChanged: ");
        __sb.Append(HasLeaderChanged);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
