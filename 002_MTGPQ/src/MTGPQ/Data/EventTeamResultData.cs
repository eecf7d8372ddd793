using System;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Data
{
  [Serializable]
  public class EventTeamResultData : TBase
  {
    private int _team;
    private EventResultType _eventResultType;

    public int Team
    {
      get
      {
        return _team;
      }
      set
      {
        __isset.team = true;
        this._team = value;
      }
    }

    public EventResultType EventResultType
    {
      get
      {
        return _eventResultType;
      }
      set
      {
        __isset.eventResultType = true;
        this._eventResultType = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool team;
      public bool eventResultType;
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
              Team = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              EventResultType = (EventResultType)iprot.ReadI32();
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
      TStruct struc = new TStruct("EventTeamResultData");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.team || forceIsSet) {
        field.Name = "team";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Team);
        oprot.WriteFieldEnd();
      }
      if (__isset.eventResultType || forceIsSet) {
        field.Name = "eventResultType";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)EventResultType);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("EventTeamResultData(");
      bool __first = true;
      if (__isset.team) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Team: ");
        __sb.Append(Team);
      }
      if (__isset.eventResultType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EventResultType: ");
        __sb.Append(EventResultType);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
