using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Data
{
  [Serializable]
  public class LocalizationVarLinkData : TBase
  {
    private string _field;
    private int _index;
    private bool _negative;

    public string Field
    {
      get
      {
        return _field;
      }
      set
      {
        __isset.field = true;
        this._field = value;
      }
    }

    public int Index
    {
      get
      {
        return _index;
      }
      set
      {
        __isset.index = true;
        this._index = value;
      }
    }

    public bool Negative
    {
      get
      {
        return _negative;
      }
      set
      {
        __isset.negative = true;
        this._negative = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool field;
      public bool index;
      public bool negative;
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
              Field = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              Index = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Bool) {
              Negative = iprot.ReadBool();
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
      TStruct struc = new TStruct("LocalizationVarLinkData");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Field != null && (__isset.field || forceIsSet)) {
        field.Name = "field";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Field);
        oprot.WriteFieldEnd();
      }
      if (__isset.index || forceIsSet) {
        field.Name = "index";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Index);
        oprot.WriteFieldEnd();
      }
      if (__isset.negative || forceIsSet) {
        field.Name = "negative";
        field.Type = TType.Bool;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Negative);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("LocalizationVarLinkData(");
      bool __first = true;
      if (Field != null && __isset.field) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Field: ");
        __sb.Append(Field);
      }
      if (__isset.index) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Index: ");
        __sb.Append(Index);
      }
      if (__isset.negative) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Negative: ");
        __sb.Append(Negative);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

    public static int GetRealIndex(LocalizationVarLinkData pLinkData, List<string> lVariables)
    {
      if (pLinkData.Index < 0)
      {
        return lVariables.Count + pLinkData.Index;
      }
      return pLinkData.Index;
    }

  }
}
