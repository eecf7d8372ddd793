using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Service
{
  [Serializable]
  public class CustomEventDiscountData : TBase
  {
    private List<string> _discountTiers;
    private List<double> _discounts;

    public List<string> DiscountTiers
    {
      get
      {
        return _discountTiers;
      }
      set
      {
        __isset.discountTiers = true;
        this._discountTiers = value;
      }
    }

    public List<double> Discounts
    {
      get
      {
        return _discounts;
      }
      set
      {
        __isset.discounts = true;
        this._discounts = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool discountTiers;
      public bool discounts;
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
                DiscountTiers = new List<string>();
                TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  string _elem2;
                  _elem2 = iprot.ReadString();
                  DiscountTiers.Add(_elem2);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List) {
              {
                Discounts = new List<double>();
                TList _list3 = iprot.ReadListBegin();
                for( int _i4 = 0; _i4 < _list3.Count; ++_i4)
                {
                  double _elem5;
                  _elem5 = iprot.ReadDouble();
                  Discounts.Add(_elem5);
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
      TStruct struc = new TStruct("CustomEventDiscountData");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (DiscountTiers != null && (__isset.discountTiers || forceIsSet)) {
        field.Name = "discountTiers";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, DiscountTiers.Count));
          foreach (string _iter6 in DiscountTiers)
          {
            oprot.WriteString(_iter6);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Discounts != null && (__isset.discounts || forceIsSet)) {
        field.Name = "discounts";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Double, Discounts.Count));
          foreach (double _iter7 in Discounts)
          {
            oprot.WriteDouble(_iter7);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("CustomEventDiscountData(");
      bool __first = true;
      if (DiscountTiers != null && __isset.discountTiers) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DiscountTiers: ");
        __sb.Append(DiscountTiers);
      }
      if (Discounts != null && __isset.discounts) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Discounts: ");
        __sb.Append(Discounts);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
