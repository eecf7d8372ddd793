using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Service
{
  [Serializable]
  public class ServiceResponseLeaderboardTeams : TBase
  {
    private List<LeaderboardTeamItem> _teams;

    public List<LeaderboardTeamItem> Teams
    {
      get
      {
        return _teams;
      }
      set
      {
        __isset.teams = true;
        this._teams = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool teams;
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
            if (field.Type == TType.List) {
              {
                Teams = new List<LeaderboardTeamItem>();
                TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  LeaderboardTeamItem _elem2;
                  _elem2 = new LeaderboardTeamItem();
                  _elem2.Read(iprot);
                  Teams.Add(_elem2);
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
      TStruct struc = new TStruct("ServiceResponseLeaderboardTeams");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Teams != null && (__isset.teams || forceIsSet)) {
        field.Name = "teams";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Teams.Count));
          foreach (LeaderboardTeamItem _iter3 in Teams)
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
      StringBuilder __sb = new StringBuilder("ServiceResponseLeaderboardTeams(");
      bool __first = true;
      if (Teams != null && __isset.teams) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Teams: ");
        __sb.Append(Teams);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
