using System;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Service
{
  [Serializable]
  public class ServiceResponseGetSdChanges : TBase
  {
    private string _json;

    public string Json
    {
      get
      {
        return _json;
      }
      set
      {
        __isset.json = true;
        this._json = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool json;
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
              Json = iprot.ReadString();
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
      TStruct struc = new TStruct("ServiceResponseGetSdChanges");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Json != null && (__isset.json || forceIsSet)) {
        field.Name = "json";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Json);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ServiceResponseGetSdChanges(");
      bool __first = true;
      if (Json != null && __isset.json) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Json: ");
        __sb.Append(Json);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
