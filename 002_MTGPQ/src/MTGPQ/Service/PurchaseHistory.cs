using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Service
{
  [Serializable]
  public class PurchaseHistory : TBase
  {
    private List<PurchaseHistoryInfo> _purchases;

    public List<PurchaseHistoryInfo> Purchases
    {
      get
      {
        return _purchases;
      }
      set
      {
        __isset.purchases = true;
        this._purchases = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool purchases;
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
                Purchases = new List<PurchaseHistoryInfo>();
                TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  PurchaseHistoryInfo _elem2;
                  _elem2 = new PurchaseHistoryInfo();
                  _elem2.Read(iprot);
                  Purchases.Add(_elem2);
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
      TStruct struc = new TStruct("PurchaseHistory");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Purchases != null && (__isset.purchases || forceIsSet)) {
        field.Name = "purchases";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Purchases.Count));
          foreach (PurchaseHistoryInfo _iter3 in Purchases)
          {
            _iter3.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("PurchaseHistory(");
      bool __first = true;
      if (Purchases != null && __isset.purchases) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Purchases: ");
        __sb.Append(Purchases);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
