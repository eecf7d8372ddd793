using System;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Service
{
  [Serializable]
  public class PlayerMetaData : TBase
  {
    private string _mixpanelId;
    private string _appsflyerId;

    public string MixpanelId
    {
      get
      {
        return _mixpanelId;
      }
      set
      {
        __isset.mixpanelId = true;
        this._mixpanelId = value;
      }
    }

    public string AppsflyerId
    {
      get
      {
        return _appsflyerId;
      }
      set
      {
        __isset.appsflyerId = true;
        this._appsflyerId = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool mixpanelId;
      public bool appsflyerId;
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
              MixpanelId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              AppsflyerId = iprot.ReadString();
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
      TStruct struc = new TStruct("PlayerMetaData");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (MixpanelId != null && (__isset.mixpanelId || forceIsSet)) {
        field.Name = "mixpanelId";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(MixpanelId);
        oprot.WriteFieldEnd();
      }
      if (AppsflyerId != null && (__isset.appsflyerId || forceIsSet)) {
        field.Name = "appsflyerId";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(AppsflyerId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("PlayerMetaData(");
      bool __first = true;
      if (MixpanelId != null && __isset.mixpanelId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MixpanelId: ");
        __sb.Append(MixpanelId);
      }
      if (AppsflyerId != null && __isset.appsflyerId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AppsflyerId: ");
        __sb.Append(AppsflyerId);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
