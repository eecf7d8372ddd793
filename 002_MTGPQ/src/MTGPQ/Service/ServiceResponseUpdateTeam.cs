using System;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Service
{
  [Serializable]
  public class ServiceResponseUpdateTeam : TBase
  {
    private ServerUserEventV2 _userEvent;

    public ServerUserEventV2 UserEvent
    {
      get
      {
        return _userEvent;
      }
      set
      {
        __isset.userEvent = true;
        this._userEvent = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool userEvent;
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
              UserEvent = new ServerUserEventV2();
              UserEvent.Read(iprot);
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
      TStruct struc = new TStruct("ServiceResponseUpdateTeam");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (UserEvent != null && (__isset.userEvent || forceIsSet)) {
        field.Name = "userEvent";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        UserEvent.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ServiceResponseUpdateTeam(");
      bool __first = true;
      if (UserEvent != null && __isset.userEvent) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UserEvent: ");
        __sb.Append(UserEvent== null ? "<null>" : UserEvent.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
