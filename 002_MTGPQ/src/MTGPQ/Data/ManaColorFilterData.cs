using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Data
{
  [Serializable]
  public class ManaColorFilterData : TBase
  {
    private List<ManaColor> _manaColors;
    private BooleanOperator _operator;
    private ManaColorFilterType _manaColorFilterType;
    private bool _includePlaneswalker;
    private bool _selectRandom;
    private int _amountToSelect;

    public List<ManaColor> ManaColors
    {
      get
      {
        return _manaColors;
      }
      set
      {
        __isset.manaColors = true;
        this._manaColors = value;
      }
    }

    public BooleanOperator Operator
    {
      get
      {
        return _operator;
      }
      set
      {
        __isset.@operator = true;
        this._operator = value;
      }
    }

    public ManaColorFilterType ManaColorFilterType
    {
      get
      {
        return _manaColorFilterType;
      }
      set
      {
        __isset.manaColorFilterType = true;
        this._manaColorFilterType = value;
      }
    }

    public bool IncludePlaneswalker
    {
      get
      {
        return _includePlaneswalker;
      }
      set
      {
        __isset.includePlaneswalker = true;
        this._includePlaneswalker = value;
      }
    }

    public bool SelectRandom
    {
      get
      {
        return _selectRandom;
      }
      set
      {
        __isset.selectRandom = true;
        this._selectRandom = value;
      }
    }

    public int AmountToSelect
    {
      get
      {
        return _amountToSelect;
      }
      set
      {
        __isset.amountToSelect = true;
        this._amountToSelect = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool manaColors;
      public bool @operator;
      public bool manaColorFilterType;
      public bool includePlaneswalker;
      public bool selectRandom;
      public bool amountToSelect;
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
                ManaColors = new List<ManaColor>();
                TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  ManaColor _elem2 = default(ManaColor);
                  _elem2 = (ManaColor)iprot.ReadI32();
                  ManaColors.Add(_elem2);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              Operator = (BooleanOperator)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              ManaColorFilterType = (ManaColorFilterType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Bool) {
              IncludePlaneswalker = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Bool) {
              SelectRandom = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
              AmountToSelect = iprot.ReadI32();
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
      TStruct struc = new TStruct("ManaColorFilterData");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (ManaColors != null && (__isset.manaColors || forceIsSet)) {
        field.Name = "manaColors";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I32, ManaColors.Count));
          foreach (ManaColor _iter3 in ManaColors)
          {
            oprot.WriteI32((int)_iter3);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.@operator || forceIsSet) {
        field.Name = "operator";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Operator);
        oprot.WriteFieldEnd();
      }
      if (__isset.manaColorFilterType || forceIsSet) {
        field.Name = "manaColorFilterType";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)ManaColorFilterType);
        oprot.WriteFieldEnd();
      }
      if (__isset.includePlaneswalker || forceIsSet) {
        field.Name = "includePlaneswalker";
        field.Type = TType.Bool;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(IncludePlaneswalker);
        oprot.WriteFieldEnd();
      }
      if (__isset.selectRandom || forceIsSet) {
        field.Name = "selectRandom";
        field.Type = TType.Bool;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(SelectRandom);
        oprot.WriteFieldEnd();
      }
      if (__isset.amountToSelect || forceIsSet) {
        field.Name = "amountToSelect";
        field.Type = TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(AmountToSelect);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ManaColorFilterData(");
      bool __first = true;
      if (ManaColors != null && __isset.manaColors) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ManaColors: ");
        __sb.Append(ManaColors);
      }
      if (__isset.@operator) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Operator: ");
        __sb.Append(Operator);
      }
      if (__isset.manaColorFilterType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ManaColorFilterType: ");
        __sb.Append(ManaColorFilterType);
      }
      if (__isset.includePlaneswalker) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("IncludePlaneswalker: ");
        __sb.Append(IncludePlaneswalker);
      }
      if (__isset.selectRandom) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SelectRandom: ");
        __sb.Append(SelectRandom);
      }
      if (__isset.amountToSelect) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AmountToSelect: ");
        __sb.Append(AmountToSelect);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
