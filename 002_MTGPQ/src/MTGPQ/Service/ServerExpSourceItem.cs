using System;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Service
{
  [Serializable]
  public class ServerExpSourceItem : TBase
  {
    private ServerExpSourceData _sourceData;

    public ServerExpSourceData SourceData
    {
      get
      {
        return _sourceData;
      }
      set
      {
        __isset.sourceData = true;
        this._sourceData = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool sourceData;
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
              SourceData = new ServerExpSourceData();
              SourceData.Read(iprot);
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
      TStruct struc = new TStruct("ServerExpSourceItem");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (SourceData != null && (__isset.sourceData || forceIsSet)) {
        field.Name = "sourceData";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        SourceData.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ServerExpSourceItem(");
      bool __first = true;
      if (SourceData != null && __isset.sourceData) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SourceData: ");
        __sb.Append(SourceData== null ? "<null>" : SourceData.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
