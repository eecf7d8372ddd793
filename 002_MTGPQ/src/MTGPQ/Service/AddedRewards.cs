using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Service
{
  [Serializable]
  public class AddedRewards : TBase
  {
    private List<ServerItem> _addedItems;
    private int _addedSoftCurrency;
    private int _addedHardCurrency;
    private int _addedEliteCurrency;

    public List<ServerItem> AddedItems
    {
      get
      {
        return _addedItems;
      }
      set
      {
        __isset.addedItems = true;
        this._addedItems = value;
      }
    }

    public int AddedSoftCurrency
    {
      get
      {
        return _addedSoftCurrency;
      }
      set
      {
        __isset.addedSoftCurrency = true;
        this._addedSoftCurrency = value;
      }
    }

    public int AddedHardCurrency
    {
      get
      {
        return _addedHardCurrency;
      }
      set
      {
        __isset.addedHardCurrency = true;
        this._addedHardCurrency = value;
      }
    }

    public int AddedEliteCurrency
    {
      get
      {
        return _addedEliteCurrency;
      }
      set
      {
        __isset.addedEliteCurrency = true;
        this._addedEliteCurrency = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool addedItems;
      public bool addedSoftCurrency;
      public bool addedHardCurrency;
      public bool addedEliteCurrency;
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
                AddedItems = new List<ServerItem>();
                TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  ServerItem _elem2;
                  _elem2 = new ServerItem();
                  _elem2.Read(iprot);
                  AddedItems.Add(_elem2);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              AddedSoftCurrency = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              AddedHardCurrency = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              AddedEliteCurrency = iprot.ReadI32();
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
      TStruct struc = new TStruct("AddedRewards");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (AddedItems != null && (__isset.addedItems || forceIsSet)) {
        field.Name = "addedItems";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, AddedItems.Count));
          foreach (ServerItem _iter3 in AddedItems)
          {
            _iter3.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.addedSoftCurrency || forceIsSet) {
        field.Name = "addedSoftCurrency";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(AddedSoftCurrency);
        oprot.WriteFieldEnd();
      }
      if (__isset.addedHardCurrency || forceIsSet) {
        field.Name = "addedHardCurrency";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(AddedHardCurrency);
        oprot.WriteFieldEnd();
      }
      if (__isset.addedEliteCurrency || forceIsSet) {
        field.Name = "addedEliteCurrency";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(AddedEliteCurrency);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("AddedRewards(");
      bool __first = true;
      if (AddedItems != null && __isset.addedItems) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AddedItems: ");
        __sb.Append(AddedItems);
      }
      if (__isset.addedSoftCurrency) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AddedSoftCurrency: ");
        __sb.Append(AddedSoftCurrency);
      }
      if (__isset.addedHardCurrency) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AddedHardCurrency: ");
        __sb.Append(AddedHardCurrency);
      }
      if (__isset.addedEliteCurrency) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AddedEliteCurrency: ");
        __sb.Append(AddedEliteCurrency);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
