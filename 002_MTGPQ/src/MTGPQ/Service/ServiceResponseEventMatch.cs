using System;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using MTGPQ.Data;

namespace MTGPQ.Service
{
  [Serializable]
  public class ServiceResponseEventMatch : TBase
  {
    private ServerLeaderboardItem _leaderboardEntry;
    private PlaneswalkerInfo _playerPlaneswalker;

    public ServerLeaderboardItem LeaderboardEntry
    {
      get
      {
        return _leaderboardEntry;
      }
      set
      {
        __isset.leaderboardEntry = true;
        this._leaderboardEntry = value;
      }
    }

    public PlaneswalkerInfo PlayerPlaneswalker
    {
      get
      {
        return _playerPlaneswalker;
      }
      set
      {
        __isset.playerPlaneswalker = true;
        this._playerPlaneswalker = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool leaderboardEntry;
      public bool playerPlaneswalker;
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
              LeaderboardEntry = new ServerLeaderboardItem();
              LeaderboardEntry.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              PlayerPlaneswalker = new PlaneswalkerInfo();
              PlayerPlaneswalker.Read(iprot);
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
      TStruct struc = new TStruct("ServiceResponseEventMatch");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (LeaderboardEntry != null && (__isset.leaderboardEntry || forceIsSet)) {
        field.Name = "leaderboardEntry";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        LeaderboardEntry.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (PlayerPlaneswalker != null && (__isset.playerPlaneswalker || forceIsSet)) {
        field.Name = "playerPlaneswalker";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        PlayerPlaneswalker.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ServiceResponseEventMatch(");
      bool __first = true;
      if (LeaderboardEntry != null && __isset.leaderboardEntry) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LeaderboardEntry: ");
        __sb.Append(LeaderboardEntry== null ? "<null>" : LeaderboardEntry.ToString());
      }
      if (PlayerPlaneswalker != null && __isset.playerPlaneswalker) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PlayerPlaneswalker: ");
        __sb.Append(PlayerPlaneswalker== null ? "<null>" : PlayerPlaneswalker.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
