namespace MTGPQ.Data
{
  [System.Serializable]
  public class ActivityLogDailyEventExpiredData : Thrift.Protocol.TBase, IComponent, Thrift.Protocol.TAbstractBase
  {
    private string _id;
    private string _eventId;
    private int _leaderboardRank;

    public Isset __isset;

    public ActivityLogDailyEventExpiredData()
    {
    }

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

    public string EventId
    {
      get
      {
        return _eventId;
      }
      set
      {
        __isset.eventId = true;
        this._eventId = value;
      }
    }

    public int LeaderboardRank
    {
      get
      {
        return _leaderboardRank;
      }
      set
      {
        __isset.leaderboardRank = true;
        this._leaderboardRank = value;
      }
    }

    [System.Serializable]
    public struct Isset
    {
      public bool id;
      public bool eventId;
      public bool leaderboardRank;
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.String) {
              Id = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              EventId = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              LeaderboardRank = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot, bool forceIsSet = false) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ActivityLogDailyEventExpiredData");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (Id != null && (__isset.id || forceIsSet))
      {
        field.Name = "id";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      if (EventId != null && (__isset.eventId || forceIsSet))
      {
        field.Name = "eventId";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(EventId);
        oprot.WriteFieldEnd();
      }
      if (__isset.leaderboardRank || forceIsSet)
      {
        field.Name = "leaderboardRank";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(LeaderboardRank);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ActivityLogDailyEventExpiredData(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (EventId != null && __isset.eventId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EventId: ");
        __sb.Append(EventId);
      }
      if (__isset.leaderboardRank) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LeaderboardRank: ");
        __sb.Append(LeaderboardRank);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
