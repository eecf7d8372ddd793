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
  public class GameStats : TBase
  {
    private int _xRound;
    private int _xCreatureCast;
    private int _xSpellCast;
    private int _xSupportCast;
    private int _xCreatureDead;
    private int _xCreatureKilled;
    private int _xEnergizedGems;
    private int _xCardsCycled;
    private int _damagesTaken;
    private Dictionary<EvergreenType, int> _xEvergreen;
    private Dictionary<CardSubType, int> _xSubTypeCast;
    private Dictionary<CardSubType, int> _xSupportSubtypeCast;

    public int XRound
    {
      get
      {
        return _xRound;
      }
      set
      {
        __isset.xRound = true;
        this._xRound = value;
      }
    }

    public int XCreatureCast
    {
      get
      {
        return _xCreatureCast;
      }
      set
      {
        __isset.xCreatureCast = true;
        this._xCreatureCast = value;
      }
    }

    public int XSpellCast
    {
      get
      {
        return _xSpellCast;
      }
      set
      {
        __isset.xSpellCast = true;
        this._xSpellCast = value;
      }
    }

    public int XSupportCast
    {
      get
      {
        return _xSupportCast;
      }
      set
      {
        __isset.xSupportCast = true;
        this._xSupportCast = value;
      }
    }

    public int XCreatureDead
    {
      get
      {
        return _xCreatureDead;
      }
      set
      {
        __isset.xCreatureDead = true;
        this._xCreatureDead = value;
      }
    }

    public int XCreatureKilled
    {
      get
      {
        return _xCreatureKilled;
      }
      set
      {
        __isset.xCreatureKilled = true;
        this._xCreatureKilled = value;
      }
    }

    public int XEnergizedGems
    {
      get
      {
        return _xEnergizedGems;
      }
      set
      {
        __isset.xEnergizedGems = true;
        this._xEnergizedGems = value;
      }
    }

    public int XCardsCycled
    {
      get
      {
        return _xCardsCycled;
      }
      set
      {
        __isset.xCardsCycled = true;
        this._xCardsCycled = value;
      }
    }

    public int DamagesTaken
    {
      get
      {
        return _damagesTaken;
      }
      set
      {
        __isset.damagesTaken = true;
        this._damagesTaken = value;
      }
    }

    public Dictionary<EvergreenType, int> XEvergreen
    {
      get
      {
        return _xEvergreen;
      }
      set
      {
        __isset.xEvergreen = true;
        this._xEvergreen = value;
      }
    }

    public Dictionary<CardSubType, int> XSubTypeCast
    {
      get
      {
        return _xSubTypeCast;
      }
      set
      {
        __isset.xSubTypeCast = true;
        this._xSubTypeCast = value;
      }
    }

    public Dictionary<CardSubType, int> XSupportSubtypeCast
    {
      get
      {
        return _xSupportSubtypeCast;
      }
      set
      {
        __isset.xSupportSubtypeCast = true;
        this._xSupportSubtypeCast = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool xRound;
      public bool xCreatureCast;
      public bool xSpellCast;
      public bool xSupportCast;
      public bool xCreatureDead;
      public bool xCreatureKilled;
      public bool xEnergizedGems;
      public bool xCardsCycled;
      public bool damagesTaken;
      public bool xEvergreen;
      public bool xSubTypeCast;
      public bool xSupportSubtypeCast;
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
              XRound = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              XCreatureCast = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              XSpellCast = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              XSupportCast = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              XCreatureDead = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
              XCreatureKilled = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32) {
              XEnergizedGems = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.I32) {
              XCardsCycled = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.I32) {
              DamagesTaken = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.Map) {
              {
                XEvergreen = new Dictionary<EvergreenType, int>();
                TMap _map0 = iprot.ReadMapBegin();
                for( int _i1 = 0; _i1 < _map0.Count; ++_i1)
                {
                  EvergreenType _key2;
                  int _val3;
                  _key2 = (EvergreenType)iprot.ReadI32();
                  _val3 = iprot.ReadI32();
                  XEvergreen[_key2] = _val3;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.Map) {
              {
                XSubTypeCast = new Dictionary<CardSubType, int>();
                TMap _map4 = iprot.ReadMapBegin();
                for( int _i5 = 0; _i5 < _map4.Count; ++_i5)
                {
                  CardSubType _key6;
                  int _val7;
                  _key6 = (CardSubType)iprot.ReadI32();
                  _val7 = iprot.ReadI32();
                  XSubTypeCast[_key6] = _val7;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.Map) {
              {
                XSupportSubtypeCast = new Dictionary<CardSubType, int>();
                TMap _map8 = iprot.ReadMapBegin();
                for( int _i9 = 0; _i9 < _map8.Count; ++_i9)
                {
                  CardSubType _key10;
                  int _val11;
                  _key10 = (CardSubType)iprot.ReadI32();
                  _val11 = iprot.ReadI32();
                  XSupportSubtypeCast[_key10] = _val11;
                }
                iprot.ReadMapEnd();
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
      TStruct struc = new TStruct("GameStats");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.xRound || forceIsSet) {
        field.Name = "xRound";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(XRound);
        oprot.WriteFieldEnd();
      }
      if (__isset.xCreatureCast || forceIsSet) {
        field.Name = "xCreatureCast";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(XCreatureCast);
        oprot.WriteFieldEnd();
      }
      if (__isset.xSpellCast || forceIsSet) {
        field.Name = "xSpellCast";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(XSpellCast);
        oprot.WriteFieldEnd();
      }
      if (__isset.xSupportCast || forceIsSet) {
        field.Name = "xSupportCast";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(XSupportCast);
        oprot.WriteFieldEnd();
      }
      if (__isset.xCreatureDead || forceIsSet) {
        field.Name = "xCreatureDead";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(XCreatureDead);
        oprot.WriteFieldEnd();
      }
      if (__isset.xCreatureKilled || forceIsSet) {
        field.Name = "xCreatureKilled";
        field.Type = TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(XCreatureKilled);
        oprot.WriteFieldEnd();
      }
      if (__isset.xEnergizedGems || forceIsSet) {
        field.Name = "xEnergizedGems";
        field.Type = TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(XEnergizedGems);
        oprot.WriteFieldEnd();
      }
      if (__isset.xCardsCycled || forceIsSet) {
        field.Name = "xCardsCycled";
        field.Type = TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(XCardsCycled);
        oprot.WriteFieldEnd();
      }
      if (__isset.damagesTaken || forceIsSet) {
        field.Name = "damagesTaken";
        field.Type = TType.I32;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(DamagesTaken);
        oprot.WriteFieldEnd();
      }
      if (XEvergreen != null && (__isset.xEvergreen || forceIsSet)) {
        field.Name = "xEvergreen";
        field.Type = TType.Map;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.I32, TType.I32, XEvergreen.Count));
          foreach (EvergreenType _iter12 in XEvergreen.Keys)
          {
            oprot.WriteI32((int)_iter12);
            oprot.WriteI32(XEvergreen[_iter12]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (XSubTypeCast != null && (__isset.xSubTypeCast || forceIsSet)) {
        field.Name = "xSubTypeCast";
        field.Type = TType.Map;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.I32, TType.I32, XSubTypeCast.Count));
          foreach (CardSubType _iter13 in XSubTypeCast.Keys)
          {
            oprot.WriteI32((int)_iter13);
            oprot.WriteI32(XSubTypeCast[_iter13]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (XSupportSubtypeCast != null && (__isset.xSupportSubtypeCast || forceIsSet)) {
        field.Name = "xSupportSubtypeCast";
        field.Type = TType.Map;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.I32, TType.I32, XSupportSubtypeCast.Count));
          foreach (CardSubType _iter14 in XSupportSubtypeCast.Keys)
          {
            oprot.WriteI32((int)_iter14);
            oprot.WriteI32(XSupportSubtypeCast[_iter14]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("GameStats(");
      bool __first = true;
      if (__isset.xRound) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("XRound: ");
        __sb.Append(XRound);
      }
      if (__isset.xCreatureCast) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("XCreatureCast: ");
        __sb.Append(XCreatureCast);
      }
      if (__isset.xSpellCast) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("XSpellCast: ");
        __sb.Append(XSpellCast);
      }
      if (__isset.xSupportCast) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("XSupportCast: ");
        __sb.Append(XSupportCast);
      }
      if (__isset.xCreatureDead) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("XCreatureDead: ");
        __sb.Append(XCreatureDead);
      }
      if (__isset.xCreatureKilled) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("XCreatureKilled: ");
        __sb.Append(XCreatureKilled);
      }
      if (__isset.xEnergizedGems) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("XEnergizedGems: ");
        __sb.Append(XEnergizedGems);
      }
      if (__isset.xCardsCycled) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("XCardsCycled: ");
        __sb.Append(XCardsCycled);
      }
      if (__isset.damagesTaken) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DamagesTaken: ");
        __sb.Append(DamagesTaken);
      }
      if (XEvergreen != null && __isset.xEvergreen) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("XEvergreen: ");
        __sb.Append(XEvergreen);
      }
      if (XSubTypeCast != null && __isset.xSubTypeCast) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("XSubTypeCast: ");
        __sb.Append(XSubTypeCast);
      }
      if (XSupportSubtypeCast != null && __isset.xSupportSubtypeCast) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("XSupportSubtypeCast: ");
        __sb.Append(XSupportSubtypeCast);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
