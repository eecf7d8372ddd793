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
  public class RewardLog : TBase
  {
    private RewardType _rewardType;
    private string _rewardId;
    private int _amount;
    private string _itemId;
    private List<string> _itemIds;
    private bool _isBonus;

    public RewardType RewardType
    {
      get
      {
        return _rewardType;
      }
      set
      {
        __isset.rewardType = true;
        this._rewardType = value;
      }
    }

    public string RewardId
    {
      get
      {
        return _rewardId;
      }
      set
      {
        __isset.rewardId = true;
        this._rewardId = value;
      }
    }

    public int Amount
    {
      get
      {
        return _amount;
      }
      set
      {
        __isset.amount = true;
        this._amount = value;
      }
    }

    public string ItemId
    {
      get
      {
        return _itemId;
      }
      set
      {
        __isset.itemId = true;
        this._itemId = value;
      }
    }

    public List<string> ItemIds
    {
      get
      {
        return _itemIds;
      }
      set
      {
        __isset.itemIds = true;
        this._itemIds = value;
      }
    }

    public bool IsBonus
    {
      get
      {
        return _isBonus;
      }
      set
      {
        __isset.isBonus = true;
        this._isBonus = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool rewardType;
      public bool rewardId;
      public bool amount;
      public bool itemId;
      public bool itemIds;
      public bool isBonus;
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
            if (field.Type == TType.I32) {
              RewardType = (RewardType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              RewardId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              Amount = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              ItemId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.List) {
              {
                ItemIds = new List<string>();
                TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  string _elem2;
                  _elem2 = iprot.ReadString();
                  ItemIds.Add(_elem2);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Bool) {
              IsBonus = iprot.ReadBool();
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
      TStruct struc = new TStruct("RewardLog");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.rewardType || forceIsSet) {
        field.Name = "rewardType";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)RewardType);
        oprot.WriteFieldEnd();
      }
      if (RewardId != null && (__isset.rewardId || forceIsSet)) {
        field.Name = "rewardId";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(RewardId);
        oprot.WriteFieldEnd();
      }
      if (__isset.amount || forceIsSet) {
        field.Name = "amount";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Amount);
        oprot.WriteFieldEnd();
      }
      if (ItemId != null && (__isset.itemId || forceIsSet)) {
        field.Name = "itemId";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ItemId);
        oprot.WriteFieldEnd();
      }
      if (ItemIds != null && (__isset.itemIds || forceIsSet)) {
        field.Name = "itemIds";
        field.Type = TType.List;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, ItemIds.Count));
          foreach (string _iter3 in ItemIds)
          {
            oprot.WriteString(_iter3);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.isBonus || forceIsSet) {
        field.Name = "isBonus";
        field.Type = TType.Bool;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(IsBonus);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("RewardLog(");
      bool __first = true;
      if (__isset.rewardType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RewardType: ");
        __sb.Append(RewardType);
      }
      if (RewardId != null && __isset.rewardId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RewardId: ");
        __sb.Append(RewardId);
      }
      if (__isset.amount) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Amount: ");
        __sb.Append(Amount);
      }
      if (ItemId != null && __isset.itemId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ItemId: ");
        __sb.Append(ItemId);
      }
      if (ItemIds != null && __isset.itemIds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ItemIds: ");
        __sb.Append(ItemIds);
      }
      if (__isset.isBonus) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("IsBonus: ");
        __sb.Append(IsBonus);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
