using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Service
{
  [Serializable]
  public class ServiceResponseGetEvents : TBase
  {
    private List<ServerEvent> _eventList;

    public List<ServerEvent> EventList
    {
      get
      {
        return _eventList;
      }
      set
      {
        __isset.eventList = true;
        this._eventList = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool eventList;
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
                EventList = new List<ServerEvent>();
                TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  ServerEvent _elem2;
                  _elem2 = new ServerEvent();
                  _elem2.Read(iprot);
                  EventList.Add(_elem2);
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
      TStruct struc = new TStruct("ServiceResponseGetEvents");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (EventList != null && (__isset.eventList || forceIsSet)) {
        field.Name = "eventList";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, EventList.Count));
          foreach (ServerEvent _iter3 in EventList)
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
      StringBuilder __sb = new StringBuilder("ServiceResponseGetEvents(");
      bool __first = true;
      if (EventList != null && __isset.eventList) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EventList: ");
        __sb.Append(EventList);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
