using System;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Service
{
  [Serializable]
  public class ServiceResponseRegeneratePlaneswalker : TBase
  {
    private ServerProfile _profile;
    private ServerItem _planeswalker;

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

    public ServerItem Planeswalker
    {
      get
      {
        return _planeswalker;
      }
      set
      {
        __isset.planeswalker = true;
        this._planeswalker = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool profile;
      public bool planeswalker;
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
            if (field.Type == TType.Struct) {
              Planeswalker = new ServerItem();
              Planeswalker.Read(iprot);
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
      TStruct struc = new TStruct("ServiceResponseRegeneratePlaneswalker");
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
      if (Planeswalker != null && (__isset.planeswalker || forceIsSet)) {
        field.Name = "planeswalker";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Planeswalker.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ServiceResponseRegeneratePlaneswalker(");
      bool __first = true;
      if (Profile != null && __isset.profile) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Profile: ");
        __sb.Append(Profile== null ? "<null>" : Profile.ToString());
      }
      if (Planeswalker != null && __isset.planeswalker) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Planeswalker: ");
        __sb.Append(Planeswalker== null ? "<null>" : Planeswalker.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
