using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using MTGPQ.Data;

namespace MTGPQ.Service
{
  [Serializable]
  public class ServiceResponseGetSpecialOffers : TBase
  {
    private List<SpecialOfferData> _offers;

    public List<SpecialOfferData> Offers
    {
      get
      {
        return _offers;
      }
      set
      {
        __isset.offers = true;
        this._offers = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool offers;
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
                Offers = new List<SpecialOfferData>();
                TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  SpecialOfferData _elem2;
                  _elem2 = new SpecialOfferData();
                  _elem2.Read(iprot);
                  Offers.Add(_elem2);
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
      TStruct struc = new TStruct("ServiceResponseGetSpecialOffers");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Offers != null && (__isset.offers || forceIsSet)) {
        field.Name = "offers";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Offers.Count));
          foreach (SpecialOfferData _iter3 in Offers)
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
      StringBuilder __sb = new StringBuilder("ServiceResponseGetSpecialOffers(");
      bool __first = true;
      if (Offers != null && __isset.offers) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Offers: ");
        __sb.Append(Offers);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
