using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Service
{
  [Serializable]
  public class ServerUserLeaderboard : TBase
  {
    private ServerLeaderboardItem _entry;
    private List<ServerLeaderboardItem> _top;
    private List<ServerLeaderboardItem> _aroundUser;

    public ServerLeaderboardItem Entry
    {
      get
      {
        return _entry;
      }
      set
      {
        __isset.entry = true;
        this._entry = value;
      }
    }

    public List<ServerLeaderboardItem> Top
    {
      get
      {
        return _top;
      }
      set
      {
        __isset.top = true;
        this._top = value;
      }
    }

    public List<ServerLeaderboardItem> AroundUser
    {
      get
      {
        return _aroundUser;
      }
      set
      {
        __isset.aroundUser = true;
        this._aroundUser = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool entry;
      public bool top;
      public bool aroundUser;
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
              Entry = new ServerLeaderboardItem();
              Entry.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List) {
              {
                Top = new List<ServerLeaderboardItem>();
                TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  ServerLeaderboardItem _elem2;
                  _elem2 = new ServerLeaderboardItem();
                  _elem2.Read(iprot);
                  Top.Add(_elem2);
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
                AroundUser = new List<ServerLeaderboardItem>();
                TList _list3 = iprot.ReadListBegin();
                for( int _i4 = 0; _i4 < _list3.Count; ++_i4)
                {
                  ServerLeaderboardItem _elem5;
                  _elem5 = new ServerLeaderboardItem();
                  _elem5.Read(iprot);
                  AroundUser.Add(_elem5);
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
      TStruct struc = new TStruct("ServerUserLeaderboard");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Entry != null && (__isset.entry || forceIsSet)) {
        field.Name = "entry";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Entry.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Top != null && (__isset.top || forceIsSet)) {
        field.Name = "top";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Top.Count));
          foreach (ServerLeaderboardItem _iter6 in Top)
          {
            _iter6.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (AroundUser != null && (__isset.aroundUser || forceIsSet)) {
        field.Name = "aroundUser";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, AroundUser.Count));
          foreach (ServerLeaderboardItem _iter7 in AroundUser)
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
      StringBuilder __sb = new StringBuilder("ServerUserLeaderboard(");
      bool __first = true;
      if (Entry != null && __isset.entry) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Entry: ");
        __sb.Append(Entry== null ? "<null>" : Entry.ToString());
      }
      if (Top != null && __isset.top) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Top: ");
        __sb.Append(Top);
      }
      if (AroundUser != null && __isset.aroundUser) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AroundUser: ");
        __sb.Append(AroundUser);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
