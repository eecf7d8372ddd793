using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Service
{
  [Serializable]
  public class ServerUserEvent : TBase
  {
    private int _score;
    private int _rank;
    private int _wins;
    private int _loss;
    private int _winStreak;
    private bool _isRewardClaimed;
    private bool _isRoomExpired;
    private int _eventRewardIndex;
    private int _numberOfPlayerInRoom;
    private List<string> _completedObjectivesId;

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

    public List<string> CompletedObjectivesId
    {
      get
      {
        return _completedObjectivesId;
      }
      set
      {
        __isset.completedObjectivesId = true;
        this._completedObjectivesId = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool score;
      public bool rank;
      public bool wins;
      public bool loss;
      public bool winStreak;
      public bool isRewardClaimed;
      public bool isRoomExpired;
      public bool eventRewardIndex;
      public bool numberOfPlayerInRoom;
      public bool completedObjectivesId;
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
              Wins = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              Loss = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              WinStreak = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Bool) {
              IsRewardClaimed = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Bool) {
              IsRoomExpired = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.I32) {
              EventRewardIndex = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.I32) {
              NumberOfPlayerInRoom = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.List) {
              {
                CompletedObjectivesId = new List<string>();
                TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  string _elem2;
                  _elem2 = iprot.ReadString();
                  CompletedObjectivesId.Add(_elem2);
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
      TStruct struc = new TStruct("ServerUserEvent");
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
      if (__isset.wins || forceIsSet) {
        field.Name = "wins";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Wins);
        oprot.WriteFieldEnd();
      }
      if (__isset.loss || forceIsSet) {
        field.Name = "loss";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Loss);
        oprot.WriteFieldEnd();
      }
      if (__isset.winStreak || forceIsSet) {
        field.Name = "winStreak";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(WinStreak);
        oprot.WriteFieldEnd();
      }
      if (__isset.isRewardClaimed || forceIsSet) {
        field.Name = "isRewardClaimed";
        field.Type = TType.Bool;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(IsRewardClaimed);
        oprot.WriteFieldEnd();
      }
      if (__isset.isRoomExpired || forceIsSet) {
        field.Name = "isRoomExpired";
        field.Type = TType.Bool;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(IsRoomExpired);
        oprot.WriteFieldEnd();
      }
      if (__isset.eventRewardIndex || forceIsSet) {
        field.Name = "eventRewardIndex";
        field.Type = TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(EventRewardIndex);
        oprot.WriteFieldEnd();
      }
      if (__isset.numberOfPlayerInRoom || forceIsSet) {
        field.Name = "numberOfPlayerInRoom";
        field.Type = TType.I32;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(NumberOfPlayerInRoom);
        oprot.WriteFieldEnd();
      }
      if (CompletedObjectivesId != null && (__isset.completedObjectivesId || forceIsSet)) {
        field.Name = "completedObjectivesId";
        field.Type = TType.List;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, CompletedObjectivesId.Count));
          foreach (string _iter3 in CompletedObjectivesId)
          {
            oprot.WriteString(_iter3);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ServerUserEvent(");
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
      if (__isset.isRoomExpired) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("IsRoomExpired: ");
        __sb.Append(IsRoomExpired);
      }
      if (__isset.eventRewardIndex) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EventRewardIndex: ");
        __sb.Append(EventRewardIndex);
      }
      if (__isset.numberOfPlayerInRoom) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("NumberOfPlayerInRoom: ");
        __sb.Append(NumberOfPlayerInRoom);
      }
      if (CompletedObjectivesId != null && __isset.completedObjectivesId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CompletedObjectivesId: ");
        __sb.Append(CompletedObjectivesId);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
