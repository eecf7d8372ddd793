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


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool static_id;
      public bool end_date;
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
      if (Static_id != null && __isset.static_id || forceIsSet) {
        field.Name = "static_id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Static_id);
        oprot.WriteFieldEnd();
      }
      if (End_date != null && __isset.end_date || forceIsSet) {
        field.Name = "end_date";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(End_date);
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
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
