using System;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Data
{
  [Serializable]
  public class SpecialOfferData : TBase
  {
    private string _static_id;
    private string _end_date;
    private int _event_id;
    private SpecialOfferJsonData _json_data;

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

    public string End_date
    {
      get
      {
        return _end_date;
      }
      set
      {
        __isset.end_date = true;
        this._end_date = value;
      }
    }

    public int Event_id
    {
      get
      {
        return _event_id;
      }
      set
      {
        __isset.event_id = true;
        this._event_id = value;
      }
    }

    public SpecialOfferJsonData Json_data
    {
      get
      {
        return _json_data;
      }
      set
      {
        __isset.json_data = true;
        this._json_data = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool static_id;
      public bool end_date;
      public bool event_id;
      public bool json_data;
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
            if (field.Type == TType.String) {
              End_date = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              Event_id = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              Json_data = new SpecialOfferJsonData();
              Json_data.Read(iprot);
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
      TStruct struc = new TStruct("SpecialOfferData");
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
      if (End_date != null && (__isset.end_date || forceIsSet)) {
        field.Name = "end_date";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(End_date);
        oprot.WriteFieldEnd();
      }
      if (__isset.event_id || forceIsSet) {
        field.Name = "event_id";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Event_id);
        oprot.WriteFieldEnd();
      }
      if (Json_data != null && (__isset.json_data || forceIsSet)) {
        field.Name = "json_data";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        Json_data.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("SpecialOfferData(");
      bool __first = true;
      if (Static_id != null && __isset.static_id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Static_id: ");
        __sb.Append(Static_id);
      }
      if (End_date != null && __isset.end_date) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("End_date: ");
        __sb.Append(End_date);
      }
      if (__isset.event_id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Event_id: ");
        __sb.Append(Event_id);
      }
      if (Json_data != null && __isset.json_data) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Json_data: ");
        __sb.Append(Json_data== null ? "<null>" : Json_data.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
