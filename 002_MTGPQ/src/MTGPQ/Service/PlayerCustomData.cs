using System;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Service
{
  [Serializable]
  public class PlayerCustomData : TBase
  {
    private string _title;
    private string _avatar;
    private string _previousTitle;
    private string _previousAvatar;

    public string Title
    {
      get
      {
        return _title;
      }
      set
      {
        __isset.title = true;
        this._title = value;
      }
    }

    public string Avatar
    {
      get
      {
        return _avatar;
      }
      set
      {
        __isset.avatar = true;
        this._avatar = value;
      }
    }

    public string PreviousTitle
    {
      get
      {
        return _previousTitle;
      }
      set
      {
        __isset.previousTitle = true;
        this._previousTitle = value;
      }
    }

    public string PreviousAvatar
    {
      get
      {
        return _previousAvatar;
      }
      set
      {
        __isset.previousAvatar = true;
        this._previousAvatar = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool title;
      public bool avatar;
      public bool previousTitle;
      public bool previousAvatar;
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
              Title = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              Avatar = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              PreviousTitle = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              PreviousAvatar = iprot.ReadString();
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
      TStruct struc = new TStruct("PlayerCustomData");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Title != null && (__isset.title || forceIsSet)) {
        field.Name = "title";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Title);
        oprot.WriteFieldEnd();
      }
      if (Avatar != null && (__isset.avatar || forceIsSet)) {
        field.Name = "avatar";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Avatar);
        oprot.WriteFieldEnd();
      }
      if (PreviousTitle != null && (__isset.previousTitle || forceIsSet)) {
        field.Name = "previousTitle";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(PreviousTitle);
        oprot.WriteFieldEnd();
      }
      if (PreviousAvatar != null && (__isset.previousAvatar || forceIsSet)) {
        field.Name = "previousAvatar";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(PreviousAvatar);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("PlayerCustomData(");
      bool __first = true;
      if (Title != null && __isset.title) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Title: ");
        __sb.Append(Title);
      }
      if (Avatar != null && __isset.avatar) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Avatar: ");
        __sb.Append(Avatar);
      }
      if (PreviousTitle != null && __isset.previousTitle) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PreviousTitle: ");
        __sb.Append(PreviousTitle);
      }
      if (PreviousAvatar != null && __isset.previousAvatar) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PreviousAvatar: ");
        __sb.Append(PreviousAvatar);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
