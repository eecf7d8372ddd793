using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Data
{
  [Serializable]
  public class BoosterRotationData : TBase
  {
    private List<string> _boosters;
    private List<DateRange> _dates;

    public List<string> Boosters
    {
      get
      {
        return _boosters;
      }
      set
      {
        __isset.boosters = true;
        this._boosters = value;
      }
    }

    public List<DateRange> Dates
    {
      get
      {
        return _dates;
      }
      set
      {
        __isset.dates = true;
        this._dates = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool boosters;
      public bool dates;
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
                Boosters = new List<string>();
                TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  string _elem2;
                  _elem2 = iprot.ReadString();
                  Boosters.Add(_elem2);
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
                Dates = new List<DateRange>();
                TList _list3 = iprot.ReadListBegin();
                for( int _i4 = 0; _i4 < _list3.Count; ++_i4)
                {
                  DateRange _elem5;
                  _elem5 = new DateRange();
                  _elem5.Read(iprot);
                  Dates.Add(_elem5);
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
      TStruct struc = new TStruct("BoosterRotationData");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Boosters != null && (__isset.boosters || forceIsSet)) {
        field.Name = "boosters";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, Boosters.Count));
          foreach (string _iter6 in Boosters)
          {
            oprot.WriteString(_iter6);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Dates != null && (__isset.dates || forceIsSet)) {
        field.Name = "dates";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Dates.Count));
          foreach (DateRange _iter7 in Dates)
          {
            _iter7.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("BoosterRotationData(");
      bool __first = true;
      if (Boosters != null && __isset.boosters) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Boosters: ");
        __sb.Append(Boosters);
      }
      if (Dates != null && __isset.dates) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Dates: ");
        __sb.Append(Dates);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
