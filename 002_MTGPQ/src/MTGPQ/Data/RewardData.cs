using System;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Data
{
  [Serializable]
  public class RewardData : TBase
  {
    private string _id;
    private RewardType _rewardType;
    private int _amount;
    private string _productId;
    private RewardModifierType _modifier;
    private int _modifierLevelRangeInterval;
    private bool _modifierLevelRangeNoZeroScore;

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

    public string ProductId
    {
      get
      {
        return _productId;
      }
      set
      {
        __isset.productId = true;
        this._productId = value;
      }
    }

    public RewardModifierType Modifier
    {
      get
      {
        return _modifier;
      }
      set
      {
        __isset.modifier = true;
        this._modifier = value;
      }
    }

    public int ModifierLevelRangeInterval
    {
      get
      {
        return _modifierLevelRangeInterval;
      }
      set
      {
        __isset.modifierLevelRangeInterval = true;
        this._modifierLevelRangeInterval = value;
      }
    }

    public bool ModifierLevelRangeNoZeroScore
    {
      get
      {
        return _modifierLevelRangeNoZeroScore;
      }
      set
      {
        __isset.modifierLevelRangeNoZeroScore = true;
        this._modifierLevelRangeNoZeroScore = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool rewardType;
      public bool amount;
      public bool productId;
      public bool modifier;
      public bool modifierLevelRangeInterval;
      public bool modifierLevelRangeNoZeroScore;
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
            if (field.Type == TType.I32) {
              RewardType = (RewardType)iprot.ReadI32();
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
              ProductId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              Modifier = (RewardModifierType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
              ModifierLevelRangeInterval = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Bool) {
              ModifierLevelRangeNoZeroScore = iprot.ReadBool();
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
      TStruct struc = new TStruct("RewardData");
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
      if (__isset.rewardType || forceIsSet) {
        field.Name = "rewardType";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)RewardType);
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
      if (ProductId != null && (__isset.productId || forceIsSet)) {
        field.Name = "productId";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ProductId);
        oprot.WriteFieldEnd();
      }
      if (__isset.modifier || forceIsSet) {
        field.Name = "modifier";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Modifier);
        oprot.WriteFieldEnd();
      }
      if (__isset.modifierLevelRangeInterval || forceIsSet) {
        field.Name = "modifierLevelRangeInterval";
        field.Type = TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ModifierLevelRangeInterval);
        oprot.WriteFieldEnd();
      }
      if (__isset.modifierLevelRangeNoZeroScore || forceIsSet) {
        field.Name = "modifierLevelRangeNoZeroScore";
        field.Type = TType.Bool;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(ModifierLevelRangeNoZeroScore);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("RewardData(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (__isset.rewardType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RewardType: ");
        __sb.Append(RewardType);
      }
      if (__isset.amount) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Amount: ");
        __sb.Append(Amount);
      }
      if (ProductId != null && __isset.productId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ProductId: ");
        __sb.Append(ProductId);
      }
      if (__isset.modifier) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Modifier: ");
        __sb.Append(Modifier);
      }
      if (__isset.modifierLevelRangeInterval) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ModifierLevelRangeInterval: ");
        __sb.Append(ModifierLevelRangeInterval);
      }
      if (__isset.modifierLevelRangeNoZeroScore) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ModifierLevelRangeNoZeroScore: ");
        __sb.Append(ModifierLevelRangeNoZeroScore);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

    public void CopyData(RewardData pSource)
    {
      _id = pSource._id;
      _rewardType = pSource._rewardType;
      _amount = pSource._amount;
      _productId = pSource._productId;
      _modifier = pSource._modifier;
      _modifierLevelRangeInterval = pSource._modifierLevelRangeInterval;
      _modifierLevelRangeNoZeroScore = pSource._modifierLevelRangeNoZeroScore;
      __isset = pSource.__isset;
    }

  }
}
