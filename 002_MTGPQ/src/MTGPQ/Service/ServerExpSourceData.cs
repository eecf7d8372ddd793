using System;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Service
{
  [Serializable]
  public class ServerExpSourceData : TBase
  {
    private string _static_id;
    private int _xp_received;
    private bool _mastered;

    public string Static_id
    {
      get
      {
        return _static_id;
      }
      set
      {
        __isset.static_id = true;
        this._static_id = value;
      }
    }

    public int Xp_received
    {
      get
      {
        return _xp_received;
      }
      set
      {
        __isset.xp_received = true;
        this._xp_received = value;
      }
    }

    public bool Mastered
    {
      get
      {
        return _mastered;
      }
      set
      {
        __isset.mastered = true;
        this._mastered = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool static_id;
      public bool xp_received;
      public bool mastered;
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
            if (field.Type == TType.String) {
              Static_id = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              Xp_received = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Bool) {
              Mastered = iprot.ReadBool();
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
      TStruct struc = new TStruct("ServerExpSourceData");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Static_id != null && (__isset.static_id || forceIsSet)) {
        field.Name = "static_id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Static_id);
        oprot.WriteFieldEnd();
      }
      if (__isset.xp_received || forceIsSet) {
        field.Name = "xp_received";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Xp_received);
        oprot.WriteFieldEnd();
      }
      if (__isset.mastered || forceIsSet) {
        field.Name = "mastered";
        field.Type = TType.Bool;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Mastered);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ServerExpSourceData(");
      bool __first = true;
      if (Static_id != null && __isset.static_id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Static_id: ");
        __sb.Append(Static_id);
      }
      if (__isset.xp_received) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Xp_received: ");
        __sb.Append(Xp_received);
      }
      if (__isset.mastered) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Mastered: ");
        __sb.Append(Mastered);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
