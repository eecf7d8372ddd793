using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Service
{
  [Serializable]
  public class PlayerRestrictionData : TBase
  {
    private List<string> _iap;

    public List<string> Iap
    {
      get
      {
        return _iap;
      }
      set
      {
        __isset.iap = true;
        this._iap = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool iap;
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
            if (field.Type == TType.List) {
              {
                Iap = new List<string>();
                TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  string _elem2;
                  _elem2 = iprot.ReadString();
                  Iap.Add(_elem2);
                }
                iprot.ReadListEnd();
              }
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
      TStruct struc = new TStruct("PlayerRestrictionData");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Iap != null && (__isset.iap || forceIsSet)) {
        field.Name = "iap";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, Iap.Count));
          foreach (string _iter3 in Iap)
          {
            oprot.WriteString(_iter3);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("PlayerRestrictionData(");
      bool __first = true;
      if (Iap != null && __isset.iap) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Iap: ");
        __sb.Append(Iap);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
