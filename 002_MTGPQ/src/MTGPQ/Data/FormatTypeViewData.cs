using System;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Data
{
  [Serializable]
  public class FormatTypeViewData : TBase
  {
    private string _textureName;

    public string TextureName
    {
      get
      {
        return _textureName;
      }
      set
      {
        __isset.textureName = true;
        this._textureName = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool textureName;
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
              TextureName = iprot.ReadString();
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
      TStruct struc = new TStruct("FormatTypeViewData");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (TextureName != null && (__isset.textureName || forceIsSet)) {
        field.Name = "textureName";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(TextureName);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("FormatTypeViewData(");
      bool __first = true;
      if (TextureName != null && __isset.textureName) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TextureName: ");
        __sb.Append(TextureName);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
