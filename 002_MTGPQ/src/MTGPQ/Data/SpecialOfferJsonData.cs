using System;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Data
{
  // The extra data the server gives with a special offer: the node of its event the offer leads to
  [Serializable]
  public class SpecialOfferJsonData : TBase
  {
    private string _node_id;

    public string Node_id
    {
      get
      {
        return _node_id;
      }
      set
      {
        __isset.node_id = true;
        this._node_id = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool node_id;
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
              Node_id = iprot.ReadString();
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
      TStruct struc = new TStruct("SpecialOfferJsonData");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Node_id != null && (__isset.node_id || forceIsSet)) {
        field.Name = "node_id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Node_id);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("SpecialOfferJsonData(");
      bool __first = true;
      if (Node_id != null && __isset.node_id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Node_id: ");
        __sb.Append(Node_id);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
