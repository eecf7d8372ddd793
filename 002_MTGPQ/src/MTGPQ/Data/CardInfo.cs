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
  public class CardInfo : TBase
  {
    private string _id;
    private string _staticId;
    private int _quantity;
    private int _xp;
    private List<CardBoosterOriginInfo> _boosterIds;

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

    public string StaticId
    {
      get
      {
        return _staticId;
      }
      set
      {
        __isset.staticId = true;
        this._staticId = value;
      }
    }

    public int Quantity
    {
      get
      {
        return _quantity;
      }
      set
      {
        __isset.quantity = true;
        this._quantity = value;
      }
    }

    public int Xp
    {
      get
      {
        return _xp;
      }
      set
      {
        __isset.xp = true;
        this._xp = value;
      }
    }

    public List<CardBoosterOriginInfo> BoosterIds
    {
      get
      {
        return _boosterIds;
      }
      set
      {
        __isset.boosterIds = true;
        this._boosterIds = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool staticId;
      public bool quantity;
      public bool xp;
      public bool boosterIds;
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
            if (field.Type == TType.String) {
              StaticId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              Quantity = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              Xp = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.List) {
              {
                BoosterIds = new List<CardBoosterOriginInfo>();
                TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  CardBoosterOriginInfo _elem2;
                  _elem2 = new CardBoosterOriginInfo();
                  _elem2.Read(iprot);
                  BoosterIds.Add(_elem2);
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
      TStruct struc = new TStruct("CardInfo");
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
      if (StaticId != null && (__isset.staticId || forceIsSet)) {
        field.Name = "staticId";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(StaticId);
        oprot.WriteFieldEnd();
      }
      if (__isset.quantity || forceIsSet) {
        field.Name = "quantity";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Quantity);
        oprot.WriteFieldEnd();
      }
      if (__isset.xp || forceIsSet) {
        field.Name = "xp";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Xp);
        oprot.WriteFieldEnd();
      }
      if (BoosterIds != null && (__isset.boosterIds || forceIsSet)) {
        field.Name = "boosterIds";
        field.Type = TType.List;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, BoosterIds.Count));
          foreach (CardBoosterOriginInfo _iter3 in BoosterIds)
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
      StringBuilder __sb = new StringBuilder("CardInfo(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (StaticId != null && __isset.staticId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("StaticId: ");
        __sb.Append(StaticId);
      }
      if (__isset.quantity) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Quantity: ");
        __sb.Append(Quantity);
      }
      if (__isset.xp) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Xp: ");
        __sb.Append(Xp);
      }
      if (BoosterIds != null && __isset.boosterIds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BoosterIds: ");
        __sb.Append(BoosterIds);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
