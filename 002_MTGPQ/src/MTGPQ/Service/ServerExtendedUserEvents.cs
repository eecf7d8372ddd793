using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Service
{
  [Serializable]
  public class ServerExtendedUserEvents : TBase
  {
    private List<ServerExtendedUserEvent> _extendedUserEvents;

    public List<ServerExtendedUserEvent> ExtendedUserEvents
    {
      get
      {
        return _extendedUserEvents;
      }
      set
      {
        __isset.extendedUserEvents = true;
        this._extendedUserEvents = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool extendedUserEvents;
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
                ExtendedUserEvents = new List<ServerExtendedUserEvent>();
                TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  ServerExtendedUserEvent _elem2;
                  _elem2 = new ServerExtendedUserEvent();
                  _elem2.Read(iprot);
                  ExtendedUserEvents.Add(_elem2);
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
      TStruct struc = new TStruct("ServerExtendedUserEvents");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (ExtendedUserEvents != null && (__isset.extendedUserEvents || forceIsSet)) {
        field.Name = "extendedUserEvents";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ExtendedUserEvents.Count));
          foreach (ServerExtendedUserEvent _iter3 in ExtendedUserEvents)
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
      StringBuilder __sb = new StringBuilder("ServerExtendedUserEvents(");
      bool __first = true;
      if (ExtendedUserEvents != null && __isset.extendedUserEvents) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ExtendedUserEvents: ");
        __sb.Append(ExtendedUserEvents);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
