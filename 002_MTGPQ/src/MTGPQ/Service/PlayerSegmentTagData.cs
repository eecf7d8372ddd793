using System;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Service
{
  [Serializable]
  public class PlayerSegmentTagData : TBase
  {
    private string _segment;
    private string _start_at;
    private string _expire_at;

    public string Segment
    {
      get
      {
        return _segment;
      }
      set
      {
        __isset.segment = true;
        this._segment = value;
      }
    }

    public string Start_at
    {
      get
      {
        return _start_at;
      }
      set
      {
        __isset.start_at = true;
        this._start_at = value;
      }
    }

    public string Expire_at
    {
      get
      {
        return _expire_at;
      }
      set
      {
        __isset.expire_at = true;
        this._expire_at = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool segment;
      public bool start_at;
      public bool expire_at;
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
              Segment = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              Start_at = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              Expire_at = iprot.ReadString();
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
      TStruct struc = new TStruct("PlayerSegmentTagData");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Segment != null && (__isset.segment || forceIsSet)) {
        field.Name = "segment";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Segment);
        oprot.WriteFieldEnd();
      }
      if (Start_at != null && (__isset.start_at || forceIsSet)) {
        field.Name = "start_at";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Start_at);
        oprot.WriteFieldEnd();
      }
      if (Expire_at != null && (__isset.expire_at || forceIsSet)) {
        field.Name = "expire_at";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Expire_at);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("PlayerSegmentTagData(");
      bool __first = true;
      if (Segment != null && __isset.segment) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Segment: ");
        __sb.Append(Segment);
      }
      if (Start_at != null && __isset.start_at) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Start_at: ");
        __sb.Append(Start_at);
      }
      if (Expire_at != null && __isset.expire_at) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Expire_at: ");
        __sb.Append(Expire_at);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
