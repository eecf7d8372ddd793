using System;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Service
{
  [Serializable]
  public class ServiceResponseReferralCodeValidation : TBase
  {
    private ServerProfile _profile;
    private AddedRewards _addedRewards;
    private string _referrerId;
    private string _primaryReferrerId;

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

    public AddedRewards AddedRewards
    {
      get
      {
        return _addedRewards;
      }
      set
      {
        __isset.addedRewards = true;
        this._addedRewards = value;
      }
    }

    public string ReferrerId
    {
      get
      {
        return _referrerId;
      }
      set
      {
        __isset.referrerId = true;
        this._referrerId = value;
      }
    }

    public string PrimaryReferrerId
    {
      get
      {
        return _primaryReferrerId;
      }
      set
      {
        __isset.primaryReferrerId = true;
        this._primaryReferrerId = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool profile;
      public bool addedRewards;
      public bool referrerId;
      public bool primaryReferrerId;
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
              AddedRewards = new AddedRewards();
              AddedRewards.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              ReferrerId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              PrimaryReferrerId = iprot.ReadString();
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
      TStruct struc = new TStruct("ServiceResponseReferralCodeValidation");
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
      if (AddedRewards != null && (__isset.addedRewards || forceIsSet)) {
        field.Name = "addedRewards";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        AddedRewards.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ReferrerId != null && (__isset.referrerId || forceIsSet)) {
        field.Name = "referrerId";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ReferrerId);
        oprot.WriteFieldEnd();
      }
      if (PrimaryReferrerId != null && (__isset.primaryReferrerId || forceIsSet)) {
        field.Name = "primaryReferrerId";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(PrimaryReferrerId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ServiceResponseReferralCodeValidation(");
      bool __first = true;
      if (Profile != null && __isset.profile) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Profile: ");
        __sb.Append(Profile== null ? "<null>" : Profile.ToString());
      }
      if (AddedRewards != null && __isset.addedRewards) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AddedRewards: ");
        __sb.Append(AddedRewards== null ? "<null>" : AddedRewards.ToString());
      }
      if (ReferrerId != null && __isset.referrerId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ReferrerId: ");
        __sb.Append(ReferrerId);
      }
      if (PrimaryReferrerId != null && __isset.primaryReferrerId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PrimaryReferrerId: ");
        __sb.Append(PrimaryReferrerId);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
