using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using MTGPQ.Service;

namespace MTGPQ.Data
{
  [Serializable]
  public class CustomEventData : TBase
  {
    private string _id;
    private bool _active;
    private PromotionType _type;
    private List<DateRange> _dates;
    private CustomEventDiscountData _data;
    private LocalizationData _localization;

    public string Id
    {
      get
      {
        return _id;
      }
      set
      {
        __isset.id = true;
        this._id = value;
      }
    }

    public bool Active
    {
      get
      {
        return _active;
      }
      set
      {
        __isset.active = true;
        this._active = value;
      }
    }

    public PromotionType Type
    {
      get
      {
        return _type;
      }
      set
      {
        __isset.type = true;
        this._type = value;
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

    public CustomEventDiscountData Data
    {
      get
      {
        return _data;
      }
      set
      {
        __isset.data = true;
        this._data = value;
      }
    }

    public LocalizationData Localization
    {
      get
      {
        return _localization;
      }
      set
      {
        __isset.localization = true;
        this._localization = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool active;
      public bool type;
      public bool dates;
      public bool data;
      public bool localization;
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
              Id = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Bool) {
              Active = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              Type = (PromotionType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.List) {
              {
                Dates = new List<DateRange>();
                TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  DateRange _elem2;
                  _elem2 = new DateRange();
                  _elem2.Read(iprot);
                  Dates.Add(_elem2);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Struct) {
              Data = new CustomEventDiscountData();
              Data.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Struct) {
              Localization = new LocalizationData();
              Localization.Read(iprot);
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
      TStruct struc = new TStruct("CustomEventData");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Id != null && (__isset.id || forceIsSet)) {
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      if (__isset.active || forceIsSet) {
        field.Name = "active";
        field.Type = TType.Bool;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Active);
        oprot.WriteFieldEnd();
      }
      if (__isset.type || forceIsSet) {
        field.Name = "type";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Type);
        oprot.WriteFieldEnd();
      }
      if (Dates != null && (__isset.dates || forceIsSet)) {
        field.Name = "dates";
        field.Type = TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Dates.Count));
          foreach (DateRange _iter3 in Dates)
          {
            _iter3.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Data != null && (__isset.data || forceIsSet)) {
        field.Name = "data";
        field.Type = TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        Data.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Localization != null && (__isset.localization || forceIsSet)) {
        field.Name = "localization";
        field.Type = TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        Localization.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("CustomEventData(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (__isset.active) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Active: ");
        __sb.Append(Active);
      }
      if (__isset.type) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Type: ");
        __sb.Append(Type);
      }
      if (Dates != null && __isset.dates) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Dates: ");
        __sb.Append(Dates);
      }
      if (Data != null && __isset.data) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Data: ");
        __sb.Append(Data== null ? "<null>" : Data.ToString());
      }
      if (Localization != null && __isset.localization) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Localization: ");
        __sb.Append(Localization== null ? "<null>" : Localization.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
