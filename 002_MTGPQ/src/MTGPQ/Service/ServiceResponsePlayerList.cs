using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Service
{
  [Serializable]
  public class ServiceResponsePlayerList : TBase
  {
    private List<ServerProfile> _players;

    public List<ServerProfile> Players
    {
      get
      {
        return _players;
      }
      set
      {
        __isset.players = true;
        this._players = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool players;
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
                Players = new List<ServerProfile>();
                TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  ServerProfile _elem2;
                  _elem2 = new ServerProfile();
                  _elem2.Read(iprot);
                  Players.Add(_elem2);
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
      TStruct struc = new TStruct("ServiceResponsePlayerList");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Players != null && (__isset.players || forceIsSet)) {
        field.Name = "players";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Players.Count));
          foreach (ServerProfile _iter3 in Players)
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
      StringBuilder __sb = new StringBuilder("ServiceResponsePlayerList(");
      bool __first = true;
      if (Players != null && __isset.players) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Players: ");
        __sb.Append(Players);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
