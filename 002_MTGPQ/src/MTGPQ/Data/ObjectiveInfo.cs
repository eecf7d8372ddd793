using System;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Data
{
  [Serializable]
  public class ObjectiveInfo : TBase
  {
    private string _id;
    private bool _completed;
    private bool _unlocked;
    private bool _rewardClaimed;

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

    public bool Completed
    {
      get
      {
        return _completed;
      }
      set
      {
        __isset.completed = true;
        this._completed = value;
      }
    }

    public bool Unlocked
    {
      get
      {
        return _unlocked;
      }
      set
      {
        __isset.unlocked = true;
        this._unlocked = value;
      }
    }

    public bool RewardClaimed
    {
      get
      {
        return _rewardClaimed;
      }
      set
      {
        __isset.rewardClaimed = true;
        this._rewardClaimed = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool completed;
      public bool unlocked;
      public bool rewardClaimed;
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
              Completed = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Bool) {
              Unlocked = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Bool) {
              RewardClaimed = iprot.ReadBool();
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
      TStruct struc = new TStruct("ObjectiveInfo");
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
      if (__isset.completed || forceIsSet) {
        field.Name = "completed";
        field.Type = TType.Bool;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Completed);
        oprot.WriteFieldEnd();
      }
      if (__isset.unlocked || forceIsSet) {
        field.Name = "unlocked";
        field.Type = TType.Bool;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Unlocked);
        oprot.WriteFieldEnd();
      }
      if (__isset.rewardClaimed || forceIsSet) {
        field.Name = "rewardClaimed";
        field.Type = TType.Bool;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(RewardClaimed);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ObjectiveInfo(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (__isset.completed) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Completed: ");
        __sb.Append(Completed);
      }
      if (__isset.unlocked) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Unlocked: ");
        __sb.Append(Unlocked);
      }
      if (__isset.rewardClaimed) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RewardClaimed: ");
        __sb.Append(RewardClaimed);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
