using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Service
{
  [Serializable]
  public class ServiceResponseLeaderboard : TBase
  {
    private int _userPosition;
    private List<Leaderboard> _top10;
    private List<Leaderboard> _userLeaderboard;

    public int UserPosition
    {
      get
      {
        return _userPosition;
      }
      set
      {
        __isset.userPosition = true;
        this._userPosition = value;
      }
    }

    public List<Leaderboard> Top10
    {
      get
      {
        return _top10;
      }
      set
      {
        __isset.top10 = true;
        this._top10 = value;
      }
    }

    public List<Leaderboard> UserLeaderboard
    {
      get
      {
        return _userLeaderboard;
      }
      set
      {
        __isset.userLeaderboard = true;
        this._userLeaderboard = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool userPosition;
      public bool top10;
      public bool userLeaderboard;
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
              UserPosition = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List) {
              {
                Top10 = new List<Leaderboard>();
                TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  Leaderboard _elem2;
                  _elem2 = new Leaderboard();
                  _elem2.Read(iprot);
                  Top10.Add(_elem2);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.List) {
              {
                UserLeaderboard = new List<Leaderboard>();
                TList _list3 = iprot.ReadListBegin();
                for( int _i4 = 0; _i4 < _list3.Count; ++_i4)
                {
                  Leaderboard _elem5;
                  _elem5 = new Leaderboard();
                  _elem5.Read(iprot);
                  UserLeaderboard.Add(_elem5);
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
      TStruct struc = new TStruct("ServiceResponseLeaderboard");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.userPosition || forceIsSet) {
        field.Name = "userPosition";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(UserPosition);
        oprot.WriteFieldEnd();
      }
      if (Top10 != null && (__isset.top10 || forceIsSet)) {
        field.Name = "top10";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Top10.Count));
          foreach (Leaderboard _iter6 in Top10)
          {
            _iter6.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (UserLeaderboard != null && (__isset.userLeaderboard || forceIsSet)) {
        field.Name = "userLeaderboard";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, UserLeaderboard.Count));
          foreach (Leaderboard _iter7 in UserLeaderboard)
          {
            _iter7.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ServiceResponseLeaderboard(");
      bool __first = true;
      if (__isset.userPosition) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UserPosition: ");
        __sb.Append(UserPosition);
      }
      if (Top10 != null && __isset.top10) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Top10: ");
        __sb.Append(Top10);
      }
      if (UserLeaderboard != null && __isset.userLeaderboard) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UserLeaderboard: ");
        __sb.Append(UserLeaderboard);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
