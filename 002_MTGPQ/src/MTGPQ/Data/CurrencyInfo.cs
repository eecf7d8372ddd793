using System;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Data
{
  [Serializable]
  public class CurrencyInfo : TBase
  {
    private int _soft;
    private int _hard;
    private int _elite;
    private int _basic;
    private int _premium;

    // The currency views listen to it; the profile brings a new CurrencyInfo on each update, so nothing raises it on this one
    public event Action OnInfoUpdated;

    public int Soft
    {
      get
      {
        return _soft;
      }
      set
      {
        __isset.soft = true;
        this._soft = value;
      }
    }

    public int Hard
    {
      get
      {
        return _hard;
      }
      set
      {
        __isset.hard = true;
        this._hard = value;
      }
    }

    public int Elite
    {
      get
      {
        return _elite;
      }
      set
      {
        __isset.elite = true;
        this._elite = value;
      }
    }

    public int Basic
    {
      get
      {
        return _basic;
      }
      set
      {
        __isset.basic = true;
        this._basic = value;
      }
    }

    public int Premium
    {
      get
      {
        return _premium;
      }
      set
      {
        __isset.premium = true;
        this._premium = value;
      }
    }


    public int GetCurrency(CurrencyType currencyType)
    {
      switch (currencyType)
      {
        case CurrencyType.Soft:
          return Soft;
        case CurrencyType.Hard:
          return Hard;
        case CurrencyType.Elite:
          return Elite;
        case CurrencyType.Basic:
          return Basic;
        case CurrencyType.Premium:
          return Premium;
      }
      return 0;
    }

    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool soft;
      public bool hard;
      public bool elite;
      public bool basic;
      public bool premium;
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
              Soft = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              Hard = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              Elite = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              Basic = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              Premium = iprot.ReadI32();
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
      TStruct struc = new TStruct("CurrencyInfo");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.soft || forceIsSet) {
        field.Name = "soft";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Soft);
        oprot.WriteFieldEnd();
      }
      if (__isset.hard || forceIsSet) {
        field.Name = "hard";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Hard);
        oprot.WriteFieldEnd();
      }
      if (__isset.elite || forceIsSet) {
        field.Name = "elite";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Elite);
        oprot.WriteFieldEnd();
      }
      if (__isset.basic || forceIsSet) {
        field.Name = "basic";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Basic);
        oprot.WriteFieldEnd();
      }
      if (__isset.premium || forceIsSet) {
        field.Name = "premium";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Premium);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("CurrencyInfo(");
      bool __first = true;
      if (__isset.soft) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Soft: ");
        __sb.Append(Soft);
      }
      if (__isset.hard) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Hard: ");
        __sb.Append(Hard);
      }
      if (__isset.elite) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Elite: ");
        __sb.Append(Elite);
      }
      if (__isset.basic) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Basic: ");
        __sb.Append(Basic);
      }
      if (__isset.premium) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Premium: ");
        __sb.Append(Premium);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
