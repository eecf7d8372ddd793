using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Data
{
  [Serializable]
  public class CardDatabaseAsset : TBase
  {
    private List<CardData> _cards;
    private List<AbilityData> _abilities;
    private List<CardArtData> _cardArts;
    private List<EvergreenData> _evergreens;
    private List<ManaData> _mana;
    private List<StatsData> _stats;

    public List<CardData> Cards
    {
      get
      {
        return _cards;
      }
      set
      {
        __isset.cards = true;
        this._cards = value;
      }
    }

    public List<AbilityData> Abilities
    {
      get
      {
        return _abilities;
      }
      set
      {
        __isset.abilities = true;
        this._abilities = value;
      }
    }

    public List<CardArtData> CardArts
    {
      get
      {
        return _cardArts;
      }
      set
      {
        __isset.cardArts = true;
        this._cardArts = value;
      }
    }

    public List<EvergreenData> Evergreens
    {
      get
      {
        return _evergreens;
      }
      set
      {
        __isset.evergreens = true;
        this._evergreens = value;
      }
    }

    public List<ManaData> Mana
    {
      get
      {
        return _mana;
      }
      set
      {
        __isset.mana = true;
        this._mana = value;
      }
    }

    public List<StatsData> Stats
    {
      get
      {
        return _stats;
      }
      set
      {
        __isset.stats = true;
        this._stats = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool cards;
      public bool abilities;
      public bool cardArts;
      public bool evergreens;
      public bool mana;
      public bool stats;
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
                Cards = new List<CardData>();
                TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  CardData _elem2;
                  _elem2 = new CardData();
                  _elem2.Read(iprot);
                  Cards.Add(_elem2);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List) {
              {
                Abilities = new List<AbilityData>();
                TList _list3 = iprot.ReadListBegin();
                for( int _i4 = 0; _i4 < _list3.Count; ++_i4)
                {
                  AbilityData _elem5;
                  _elem5 = new AbilityData();
                  _elem5.Read(iprot);
                  Abilities.Add(_elem5);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.List) {
              {
                CardArts = new List<CardArtData>();
                TList _list6 = iprot.ReadListBegin();
                for( int _i7 = 0; _i7 < _list6.Count; ++_i7)
                {
                  CardArtData _elem8;
                  _elem8 = new CardArtData();
                  _elem8.Read(iprot);
                  CardArts.Add(_elem8);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.List) {
              {
                Evergreens = new List<EvergreenData>();
                TList _list9 = iprot.ReadListBegin();
                for( int _i10 = 0; _i10 < _list9.Count; ++_i10)
                {
                  EvergreenData _elem11;
                  _elem11 = new EvergreenData();
                  _elem11.Read(iprot);
                  Evergreens.Add(_elem11);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.List) {
              {
                Mana = new List<ManaData>();
                TList _list12 = iprot.ReadListBegin();
                for( int _i13 = 0; _i13 < _list12.Count; ++_i13)
                {
                  ManaData _elem14;
                  _elem14 = new ManaData();
                  _elem14.Read(iprot);
                  Mana.Add(_elem14);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.List) {
              {
                Stats = new List<StatsData>();
                TList _list15 = iprot.ReadListBegin();
                for( int _i16 = 0; _i16 < _list15.Count; ++_i16)
                {
                  StatsData _elem17;
                  _elem17 = new StatsData();
                  _elem17.Read(iprot);
                  Stats.Add(_elem17);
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
      TStruct struc = new TStruct("CardDatabaseAsset");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Cards != null && (__isset.cards || forceIsSet)) {
        field.Name = "cards";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Cards.Count));
          foreach (CardData _iter18 in Cards)
          {
            _iter18.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Abilities != null && (__isset.abilities || forceIsSet)) {
        field.Name = "abilities";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Abilities.Count));
          foreach (AbilityData _iter19 in Abilities)
          {
            _iter19.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (CardArts != null && (__isset.cardArts || forceIsSet)) {
        field.Name = "cardArts";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, CardArts.Count));
          foreach (CardArtData _iter20 in CardArts)
          {
            _iter20.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Evergreens != null && (__isset.evergreens || forceIsSet)) {
        field.Name = "evergreens";
        field.Type = TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Evergreens.Count));
          foreach (EvergreenData _iter21 in Evergreens)
          {
            _iter21.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Mana != null && (__isset.mana || forceIsSet)) {
        field.Name = "mana";
        field.Type = TType.List;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Mana.Count));
          foreach (ManaData _iter22 in Mana)
          {
            _iter22.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Stats != null && (__isset.stats || forceIsSet)) {
        field.Name = "stats";
        field.Type = TType.List;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Stats.Count));
          foreach (StatsData _iter23 in Stats)
          {
            _iter23.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("CardDatabaseAsset(");
      bool __first = true;
      if (Cards != null && __isset.cards) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Cards: ");
        __sb.Append(Cards);
      }
      if (Abilities != null && __isset.abilities) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Abilities: ");
        __sb.Append(Abilities);
      }
      if (CardArts != null && __isset.cardArts) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CardArts: ");
        __sb.Append(CardArts);
      }
      if (Evergreens != null && __isset.evergreens) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Evergreens: ");
        __sb.Append(Evergreens);
      }
      if (Mana != null && __isset.mana) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Mana: ");
        __sb.Append(Mana);
      }
      if (Stats != null && __isset.stats) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Stats: ");
        __sb.Append(Stats);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
