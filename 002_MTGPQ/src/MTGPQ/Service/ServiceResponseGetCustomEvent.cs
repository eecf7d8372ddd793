using System;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using MTGPQ.Data;

namespace MTGPQ.Service
{
  [Serializable]
  public class ServiceResponseGetCustomEvent : TBase
  {
    private CustomEventData _event;

    public CustomEventData Event
    {
      get
      {
        return _event;
      }
      set
      {
        __isset.@event = true;
        this._event = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool @event;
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
              Event = new CustomEventData();
              Event.Read(iprot);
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
      TStruct struc = new TStruct("ServiceResponseGetCustomEvent");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Event != null && (__isset.@event || forceIsSet)) {
        field.Name = "event";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Event.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ServiceResponseGetCustomEvent(");
      bool __first = true;
      if (Event != null && __isset.@event) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Event: ");
        __sb.Append(Event== null ? "<null>" : Event.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
