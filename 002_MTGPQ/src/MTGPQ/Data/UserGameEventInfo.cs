using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Data
{
  [Serializable]
  public class UserGameEventInfo : TBase
  {
    private int _score;
    private int _rank;
    private int _tier;
    private int _team;
    private int _wins;
    private int _loss;
    private int _winStreak;
    private bool _isRewardClaimed;
    private int _guildRank;
    private int _guildScore;
    private int _totalGuildScore;
    private int _numberOfPlayerInRoom;
    private int _eventRewardIndex;
    private bool _isRoomExpired;
    private List<ObjectiveInfo> _objectives;
    private List<ChapterInfo> _chapters;
    private List<EncounterInfo> _encounters;

    public int Score
    {
      get
      {
        return _score;
      }
      set
      {
        __isset.score = true;
        this._score = value;
      }
    }

    public int Rank
    {
      get
      {
        return _rank;
      }
      set
      {
        __isset.rank = true;
        this._rank = value;
      }
    }

    public int Tier
    {
      get
      {
        return _tier;
      }
      set
      {
        __isset.tier = true;
        this._tier = value;
      }
    }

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

    public int Wins
    {
      get
      {
        return _wins;
      }
      set
      {
        __isset.wins = true;
        this._wins = value;
      }
    }

    public int Loss
    {
      get
      {
        return _loss;
      }
      set
      {
        __isset.loss = true;
        this._loss = value;
      }
    }

    public int WinStreak
    {
      get
      {
        return _winStreak;
      }
      set
      {
        __isset.winStreak = true;
        this._winStreak = value;
      }
    }

    public bool IsRewardClaimed
    {
      get
      {
        return _isRewardClaimed;
      }
      set
      {
        __isset.isRewardClaimed = true;
        this._isRewardClaimed = value;
      }
    }

    public int GuildRank
    {
      get
      {
        return _guildRank;
      }
      set
      {
        __isset.guildRank = true;
        this._guildRank = value;
      }
    }

    public int GuildScore
    {
      get
      {
        return _guildScore;
      }
      set
      {
        __isset.guildScore = true;
        this._guildScore = value;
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

    public int NumberOfPlayerInRoom
    {
      get
      {
        return _numberOfPlayerInRoom;
      }
      set
      {
        __isset.numberOfPlayerInRoom = true;
        this._numberOfPlayerInRoom = value;
      }
    }

    public int EventRewardIndex
    {
      get
      {
        return _eventRewardIndex;
      }
      set
      {
        __isset.eventRewardIndex = true;
        this._eventRewardIndex = value;
      }
    }

    public bool IsRoomExpired
    {
      get
      {
        return _isRoomExpired;
      }
      set
      {
        __isset.isRoomExpired = true;
        this._isRoomExpired = value;
      }
    }

    public List<ObjectiveInfo> Objectives
    {
      get
      {
        return _objectives;
      }
      set
      {
        __isset.objectives = true;
        this._objectives = value;
      }
    }

    public List<ChapterInfo> Chapters
    {
      get
      {
        return _chapters;
      }
      set
      {
        __isset.chapters = true;
        this._chapters = value;
      }
    }

    public List<EncounterInfo> Encounters
    {
      get
      {
        return _encounters;
      }
      set
      {
        __isset.encounters = true;
        this._encounters = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool score;
      public bool rank;
      public bool tier;
      public bool team;
      public bool wins;
      public bool loss;
      public bool winStreak;
      public bool isRewardClaimed;
      public bool guildRank;
      public bool guildScore;
      public bool totalGuildScore;
      public bool numberOfPlayerInRoom;
      public bool eventRewardIndex;
      public bool isRoomExpired;
      public bool objectives;
      public bool chapters;
      public bool encounters;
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
              Score = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              Rank = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              Tier = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              Team = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              Wins = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
              Loss = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32) {
              WinStreak = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.Bool) {
              IsRewardClaimed = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.I32) {
              GuildRank = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.I32) {
              GuildScore = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.I32) {
              TotalGuildScore = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.I32) {
              NumberOfPlayerInRoom = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.I32) {
              EventRewardIndex = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.Bool) {
              IsRoomExpired = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == TType.List) {
              {
                Objectives = new List<ObjectiveInfo>();
                TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  ObjectiveInfo _elem2;
                  _elem2 = new ObjectiveInfo();
                  _elem2.Read(iprot);
                  Objectives.Add(_elem2);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == TType.List) {
              {
                Chapters = new List<ChapterInfo>();
                TList _list3 = iprot.ReadListBegin();
                for( int _i4 = 0; _i4 < _list3.Count; ++_i4)
                {
                  ChapterInfo _elem5;
                  _elem5 = new ChapterInfo();
                  _elem5.Read(iprot);
                  Chapters.Add(_elem5);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == TType.List) {
              {
                Encounters = new List<EncounterInfo>();
                TList _list6 = iprot.ReadListBegin();
                for( int _i7 = 0; _i7 < _list6.Count; ++_i7)
                {
                  EncounterInfo _elem8;
                  _elem8 = new EncounterInfo();
                  _elem8.Read(iprot);
                  Encounters.Add(_elem8);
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
      TStruct struc = new TStruct("UserGameEventInfo");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.score || forceIsSet) {
        field.Name = "score";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Score);
        oprot.WriteFieldEnd();
      }
      if (__isset.rank || forceIsSet) {
        field.Name = "rank";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Rank);
        oprot.WriteFieldEnd();
      }
      if (__isset.tier || forceIsSet) {
        field.Name = "tier";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Tier);
        oprot.WriteFieldEnd();
      }
      if (__isset.team || forceIsSet) {
        field.Name = "team";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Team);
        oprot.WriteFieldEnd();
      }
      if (__isset.wins || forceIsSet) {
        field.Name = "wins";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Wins);
        oprot.WriteFieldEnd();
      }
      if (__isset.loss || forceIsSet) {
        field.Name = "loss";
        field.Type = TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Loss);
        oprot.WriteFieldEnd();
      }
      if (__isset.winStreak || forceIsSet) {
        field.Name = "winStreak";
        field.Type = TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(WinStreak);
        oprot.WriteFieldEnd();
      }
      if (__isset.isRewardClaimed || forceIsSet) {
        field.Name = "isRewardClaimed";
        field.Type = TType.Bool;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(IsRewardClaimed);
        oprot.WriteFieldEnd();
      }
      if (__isset.guildRank || forceIsSet) {
        field.Name = "guildRank";
        field.Type = TType.I32;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(GuildRank);
        oprot.WriteFieldEnd();
      }
      if (__isset.guildScore || forceIsSet) {
        field.Name = "guildScore";
        field.Type = TType.I32;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(GuildScore);
        oprot.WriteFieldEnd();
      }
      if (__isset.totalGuildScore || forceIsSet) {
        field.Name = "totalGuildScore";
        field.Type = TType.I32;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TotalGuildScore);
        oprot.WriteFieldEnd();
      }
      if (__isset.numberOfPlayerInRoom || forceIsSet) {
        field.Name = "numberOfPlayerInRoom";
        field.Type = TType.I32;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(NumberOfPlayerInRoom);
        oprot.WriteFieldEnd();
      }
      if (__isset.eventRewardIndex || forceIsSet) {
        field.Name = "eventRewardIndex";
        field.Type = TType.I32;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(EventRewardIndex);
        oprot.WriteFieldEnd();
      }
      if (__isset.isRoomExpired || forceIsSet) {
        field.Name = "isRoomExpired";
        field.Type = TType.Bool;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(IsRoomExpired);
        oprot.WriteFieldEnd();
      }
      if (Objectives != null && (__isset.objectives || forceIsSet)) {
        field.Name = "objectives";
        field.Type = TType.List;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Objectives.Count));
          foreach (ObjectiveInfo _iter9 in Objectives)
          {
            _iter9.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Chapters != null && (__isset.chapters || forceIsSet)) {
        field.Name = "chapters";
        field.Type = TType.List;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Chapters.Count));
          foreach (ChapterInfo _iter10 in Chapters)
          {
            _iter10.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Encounters != null && (__isset.encounters || forceIsSet)) {
        field.Name = "encounters";
        field.Type = TType.List;
        field.ID = 17;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Encounters.Count));
          foreach (EncounterInfo _iter11 in Encounters)
          {
            _iter11.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("UserGameEventInfo(");
      bool __first = true;
      if (__isset.score) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Score: ");
        __sb.Append(Score);
      }
      if (__isset.rank) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Rank: ");
        __sb.Append(Rank);
      }
      if (__isset.tier) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Tier: ");
        __sb.Append(Tier);
      }
      if (__isset.team) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Team: ");
        __sb.Append(Team);
      }
      if (__isset.wins) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Wins: ");
        __sb.Append(Wins);
      }
      if (__isset.loss) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Loss: ");
        __sb.Append(Loss);
      }
      if (__isset.winStreak) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("WinStreak: ");
        __sb.Append(WinStreak);
      }
      if (__isset.isRewardClaimed) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("IsRewardClaimed: ");
        __sb.Append(IsRewardClaimed);
      }
      if (__isset.guildRank) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GuildRank: ");
        __sb.Append(GuildRank);
      }
      if (__isset.guildScore) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GuildScore: ");
        __sb.Append(GuildScore);
      }
      if (__isset.totalGuildScore) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TotalGuildScore: ");
        __sb.Append(TotalGuildScore);
      }
      if (__isset.numberOfPlayerInRoom) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("NumberOfPlayerInRoom: ");
        __sb.Append(NumberOfPlayerInRoom);
      }
      if (__isset.eventRewardIndex) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EventRewardIndex: ");
        __sb.Append(EventRewardIndex);
      }
      if (__isset.isRoomExpired) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("IsRoomExpired: ");
        __sb.Append(IsRoomExpired);
      }
      if (Objectives != null && __isset.objectives) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Objectives: ");
        __sb.Append(Objectives);
      }
      if (Chapters != null && __isset.chapters) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Chapters: ");
        __sb.Append(Chapters);
      }
      if (Encounters != null && __isset.encounters) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Encounters: ");
        __sb.Append(Encounters);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
