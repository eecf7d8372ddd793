using System;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Guilds
{
  [Serializable]
  public class GetGuildDataResponse : TBase
  {
    private Guild _guild;

    public Guild Guild
    {
      get
      {
        return _guild;
      }
      set
      {
        __isset.guild = true;
        this._guild = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool guild;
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
              Guild = new Guild();
              Guild.Read(iprot);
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
      TStruct struc = new TStruct("GetGuildDataResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Guild != null && (__isset.guild || forceIsSet)) {
        field.Name = "guild";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Guild.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("GetGuildDataResponse(");
      bool __first = true;
      if (Guild != null && __isset.guild) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Guild: ");
        __sb.Append(Guild== null ? "<null>" : Guild.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
