using System;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Data
{
  [Serializable]
  public class ChapterInfo : TBase
  {
    private int _nbGamesWon;
    private int _pointsUsed;
    private long _lastRefillTimestamp;

    public int NbGamesWon
    {
      get
      {
        return _nbGamesWon;
      }
      set
      {
        __isset.nbGamesWon = true;
        this._nbGamesWon = value;
      }
    }

    public int PointsUsed
    {
      get
      {
        return _pointsUsed;
      }
      set
      {
        __isset.pointsUsed = true;
        this._pointsUsed = value;
      }
    }

    public long LastRefillTimestamp
    {
      get
      {
        return _lastRefillTimestamp;
      }
      set
      {
        __isset.lastRefillTimestamp = true;
        this._lastRefillTimestamp = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool nbGamesWon;
      public bool pointsUsed;
      public bool lastRefillTimestamp;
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
              NbGamesWon = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              PointsUsed = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I64) {
              LastRefillTimestamp = iprot.ReadI64();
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
      TStruct struc = new TStruct("ChapterInfo");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.nbGamesWon || forceIsSet) {
        field.Name = "nbGamesWon";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(NbGamesWon);
        oprot.WriteFieldEnd();
      }
      if (__isset.pointsUsed || forceIsSet) {
        field.Name = "pointsUsed";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(PointsUsed);
        oprot.WriteFieldEnd();
      }
      if (__isset.lastRefillTimestamp || forceIsSet) {
        field.Name = "lastRefillTimestamp";
        field.Type = TType.I64;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(LastRefillTimestamp);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ChapterInfo(");
      bool __first = true;
      if (__isset.nbGamesWon) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("NbGamesWon: ");
        __sb.Append(NbGamesWon);
      }
      if (__isset.pointsUsed) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PointsUsed: ");
        __sb.Append(PointsUsed);
      }
      if (__isset.lastRefillTimestamp) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LastRefillTimestamp: ");
        __sb.Append(LastRefillTimestamp);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
