using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using MTGPQ.Data;

namespace MTGPQ.Service
{
  [Serializable]
  public class ServerExtendedUserEvent : TBase
  {
    private ServerUserEventV2 _userEvent;
    private UserGameEventInfo _progression;
    private ServerUserLeaderboard _leaderboard;
    private ServerUserLeaderboard _guildLeaderboard;
    private int _totalGuildScore;
    private ServiceResponseLeaderboardTeams _eventScore;
    private List<SpecialOfferData> _offers;

    public ServerUserEventV2 UserEvent
    {
      get
      {
        return _userEvent;
      }
      set
      {
        __isset.userEvent = true;
        this._userEvent = value;
      }
    }

    public UserGameEventInfo Progression
    {
      get
      {
        return _progression;
      }
      set
      {
        __isset.progression = true;
        this._progression = value;
      }
    }

    public ServerUserLeaderboard Leaderboard
    {
      get
      {
        return _leaderboard;
      }
      set
      {
        __isset.leaderboard = true;
        this._leaderboard = value;
      }
    }

    public ServerUserLeaderboard GuildLeaderboard
    {
      get
      {
        return _guildLeaderboard;
      }
      set
      {
        __isset.guildLeaderboard = true;
        this._guildLeaderboard = value;
      }
    }

    public int TotalGuildScore
    {
      get
      {
        return _totalGuildScore;
      }
      set
      {
        __isset.totalGuildScore = true;
        this._totalGuildScore = value;
      }
    }

    public ServiceResponseLeaderboardTeams EventScore
    {
      get
      {
        return _eventScore;
      }
      set
      {
        __isset.eventScore = true;
        this._eventScore = value;
      }
    }

    public List<SpecialOfferData> Offers
    {
      get
      {
        return _offers;
      }
      set
      {
        __isset.offers = true;
        this._offers = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool userEvent;
      public bool progression;
      public bool leaderboard;
      public bool guildLeaderboard;
      public bool totalGuildScore;
      public bool eventScore;
      public bool offers;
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
              UserEvent = new ServerUserEventV2();
              UserEvent.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              Progression = new UserGameEventInfo();
              Progression.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              Leaderboard = new ServerUserLeaderboard();
              Leaderboard.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              GuildLeaderboard = new ServerUserLeaderboard();
              GuildLeaderboard.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              TotalGuildScore = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Struct) {
              EventScore = new ServiceResponseLeaderboardTeams();
              EventScore.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.List) {
              {
                Offers = new List<SpecialOfferData>();
                TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  SpecialOfferData _elem2;
                  _elem2 = new SpecialOfferData();
                  _elem2.Read(iprot);
                  Offers.Add(_elem2);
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
      TStruct struc = new TStruct("ServerExtendedUserEvent");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (UserEvent != null && (__isset.userEvent || forceIsSet)) {
        field.Name = "userEvent";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        UserEvent.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Progression != null && (__isset.progression || forceIsSet)) {
        field.Name = "progression";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Progression.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Leaderboard != null && (__isset.leaderboard || forceIsSet)) {
        field.Name = "leaderboard";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        Leaderboard.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (GuildLeaderboard != null && (__isset.guildLeaderboard || forceIsSet)) {
        field.Name = "guildLeaderboard";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        GuildLeaderboard.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.totalGuildScore || forceIsSet) {
        field.Name = "totalGuildScore";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TotalGuildScore);
        oprot.WriteFieldEnd();
      }
      if (EventScore != null && (__isset.eventScore || forceIsSet)) {
        field.Name = "eventScore";
        field.Type = TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        EventScore.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Offers != null && (__isset.offers || forceIsSet)) {
        field.Name = "offers";
        field.Type = TType.List;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Offers.Count));
          foreach (SpecialOfferData _iter3 in Offers)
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
      StringBuilder __sb = new StringBuilder("ServerExtendedUserEvent(");
      bool __first = true;
      if (UserEvent != null && __isset.userEvent) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UserEvent: ");
        __sb.Append(UserEvent== null ? "<null>" : UserEvent.ToString());
      }
      if (Progression != null && __isset.progression) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Progression: ");
        __sb.Append(Progression== null ? "<null>" : Progression.ToString());
      }
      if (Leaderboard != null && __isset.leaderboard) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Leaderboard: ");
        __sb.Append(Leaderboard== null ? "<null>" : Leaderboard.ToString());
      }
      if (GuildLeaderboard != null && __isset.guildLeaderboard) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GuildLeaderboard: ");
        __sb.Append(GuildLeaderboard== null ? "<null>" : GuildLeaderboard.ToString());
      }
      if (__isset.totalGuildScore) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TotalGuildScore: ");
        __sb.Append(TotalGuildScore);
      }
      if (EventScore != null && __isset.eventScore) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EventScore: ");
        __sb.Append(EventScore== null ? "<null>" : EventScore.ToString());
      }
      if (Offers != null && __isset.offers) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Offers: ");
        __sb.Append(Offers);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
