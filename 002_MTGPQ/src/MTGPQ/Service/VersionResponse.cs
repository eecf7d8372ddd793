using System;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Service
{
  [Serializable]
  public class VersionResponse : TBase
  {
    private string _dataVersion;
    private string _serverVersion;

    public string DataVersion
    {
      get
      {
        return _dataVersion;
      }
      set
      {
        __isset.dataVersion = true;
        this._dataVersion = value;
      }
    }

    public string ServerVersion
    {
      get
      {
        return _serverVersion;
      }
      set
      {
        __isset.serverVersion = true;
        this._serverVersion = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool dataVersion;
      public bool serverVersion;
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
              DataVersion = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              ServerVersion = iprot.ReadString();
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
      TStruct struc = new TStruct("VersionResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (DataVersion != null && (__isset.dataVersion || forceIsSet)) {
        field.Name = "dataVersion";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(DataVersion);
        oprot.WriteFieldEnd();
      }
      if (ServerVersion != null && (__isset.serverVersion || forceIsSet)) {
        field.Name = "serverVersion";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ServerVersion);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("VersionResponse(");
      bool __first = true;
      if (DataVersion != null && __isset.dataVersion) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DataVersion: ");
        __sb.Append(DataVersion);
      }
      if (ServerVersion != null && __isset.serverVersion) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ServerVersion: ");
        __sb.Append(ServerVersion);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
