using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Data
{
  [Serializable]
  public class PlaneswalkerInfo : TBase
  {
    private string _id;
    private string _staticId;
    private int _xp;
    private int _damageTaken;
    private long _damageTakenTimestamp;
    private List<string> _customDecks;
    private List<string> _themeDecks;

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

    public int DamageTaken
    {
      get
      {
        return _damageTaken;
      }
      set
      {
        __isset.damageTaken = true;
        this._damageTaken = value;
      }
    }

    public long DamageTakenTimestamp
    {
      get
      {
        return _damageTakenTimestamp;
      }
      set
      {
        __isset.damageTakenTimestamp = true;
        this._damageTakenTimestamp = value;
      }
    }

    public List<string> CustomDecks
    {
      get
      {
        return _customDecks;
      }
      set
      {
        __isset.customDecks = true;
        this._customDecks = value;
      }
    }

    public List<string> ThemeDecks
    {
      get
      {
        return _themeDecks;
      }
      set
      {
        __isset.themeDecks = true;
        this._themeDecks = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool staticId;
      public bool xp;
      public bool damageTaken;
      public bool damageTakenTimestamp;
      public bool customDecks;
      public bool themeDecks;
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
              Xp = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              DamageTaken = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I64) {
              DamageTakenTimestamp = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.List) {
              {
                CustomDecks = new List<string>();
                TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  string _elem2;
                  _elem2 = iprot.ReadString();
                  CustomDecks.Add(_elem2);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.List) {
              {
                ThemeDecks = new List<string>();
                TList _list3 = iprot.ReadListBegin();
                for( int _i4 = 0; _i4 < _list3.Count; ++_i4)
                {
                  string _elem5;
                  _elem5 = iprot.ReadString();
                  ThemeDecks.Add(_elem5);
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
      TStruct struc = new TStruct("PlaneswalkerInfo");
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
      if (__isset.xp || forceIsSet) {
        field.Name = "xp";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Xp);
        oprot.WriteFieldEnd();
      }
      if (__isset.damageTaken || forceIsSet) {
        field.Name = "damageTaken";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(DamageTaken);
        oprot.WriteFieldEnd();
      }
      if (__isset.damageTakenTimestamp || forceIsSet) {
        field.Name = "damageTakenTimestamp";
        field.Type = TType.I64;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(DamageTakenTimestamp);
        oprot.WriteFieldEnd();
      }
      if (CustomDecks != null && (__isset.customDecks || forceIsSet)) {
        field.Name = "customDecks";
        field.Type = TType.List;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, CustomDecks.Count));
          foreach (string _iter6 in CustomDecks)
          {
            oprot.WriteString(_iter6);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ThemeDecks != null && (__isset.themeDecks || forceIsSet)) {
        field.Name = "themeDecks";
        field.Type = TType.List;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, ThemeDecks.Count));
          foreach (string _iter7 in ThemeDecks)
          {
            oprot.WriteString(_iter7);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("PlaneswalkerInfo(");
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
      if (__isset.xp) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Xp: ");
        __sb.Append(Xp);
      }
      if (__isset.damageTaken) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DamageTaken: ");
        __sb.Append(DamageTaken);
      }
      if (__isset.damageTakenTimestamp) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DamageTakenTimestamp: ");
        __sb.Append(DamageTakenTimestamp);
      }
      if (CustomDecks != null && __isset.customDecks) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CustomDecks: ");
        __sb.Append(CustomDecks);
      }
      if (ThemeDecks != null && __isset.themeDecks) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ThemeDecks: ");
        __sb.Append(ThemeDecks);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
