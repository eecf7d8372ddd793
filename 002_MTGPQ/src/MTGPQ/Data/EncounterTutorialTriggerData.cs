using System;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Data
{
  [Serializable]
  public class EncounterTutorialTriggerData : TBase
  {
    private bool _player;
    private bool _opponent;
    private int _count;
    private CardType _cardType;
    private EvergreenType _evergreen;

    public bool Player
    {
      get
      {
        return _player;
      }
      set
      {
        __isset.player = true;
        this._player = value;
      }
    }

    public bool Opponent
    {
      get
      {
        return _opponent;
      }
      set
      {
        __isset.opponent = true;
        this._opponent = value;
      }
    }

    public int Count
    {
      get
      {
        return _count;
      }
      set
      {
        __isset.count = true;
        this._count = value;
      }
    }

    public CardType CardType
    {
      get
      {
        return _cardType;
      }
      set
      {
        __isset.cardType = true;
        this._cardType = value;
      }
    }

    public EvergreenType Evergreen
    {
      get
      {
        return _evergreen;
      }
      set
      {
        __isset.evergreen = true;
        this._evergreen = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool player;
      public bool opponent;
      public bool count;
      public bool cardType;
      public bool evergreen;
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
            if (field.Type == TType.Bool) {
              Player = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Bool) {
              Opponent = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              Count = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              CardType = (CardType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              Evergreen = (EvergreenType)iprot.ReadI32();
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
      TStruct struc = new TStruct("EncounterTutorialTriggerData");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.player || forceIsSet) {
        field.Name = "player";
        field.Type = TType.Bool;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Player);
        oprot.WriteFieldEnd();
      }
      if (__isset.opponent || forceIsSet) {
        field.Name = "opponent";
        field.Type = TType.Bool;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Opponent);
        oprot.WriteFieldEnd();
      }
      if (__isset.count || forceIsSet) {
        field.Name = "count";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Count);
        oprot.WriteFieldEnd();
      }
      if (__isset.cardType || forceIsSet) {
        field.Name = "cardType";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)CardType);
        oprot.WriteFieldEnd();
      }
      if (__isset.evergreen || forceIsSet) {
        field.Name = "evergreen";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Evergreen);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("EncounterTutorialTriggerData(");
      bool __first = true;
      if (__isset.player) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Player: ");
        __sb.Append(Player);
      }
      if (__isset.opponent) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Opponent: ");
        __sb.Append(Opponent);
      }
      if (__isset.count) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Count: ");
        __sb.Append(Count);
      }
      if (__isset.cardType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CardType: ");
        __sb.Append(CardType);
      }
      if (__isset.evergreen) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Evergreen: ");
        __sb.Append(Evergreen);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
