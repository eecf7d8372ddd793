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
  public class CollectionInfo : TBase
  {
    private List<CardInfo> _cards;
    private List<PlaneswalkerInfo> _planeswalkers;
    private List<ClaimableRewardInfo> _claimableRewards;
    private List<DeckInfo> _decks;
    private List<FavoriteDeckInfo> _favoriteDecks;

    public List<CardInfo> Cards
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

    public List<PlaneswalkerInfo> Planeswalkers
    {
      get
      {
        return _planeswalkers;
      }
      set
      {
        __isset.planeswalkers = true;
        this._planeswalkers = value;
      }
    }

    public List<ClaimableRewardInfo> ClaimableRewards
    {
      get
      {
        return _claimableRewards;
      }
      set
      {
        __isset.claimableRewards = true;
        this._claimableRewards = value;
      }
    }

    public List<DeckInfo> Decks
    {
      get
      {
        return _decks;
      }
      set
      {
        __isset.decks = true;
        this._decks = value;
      }
    }

    public List<FavoriteDeckInfo> FavoriteDecks
    {
      get
      {
        return _favoriteDecks;
      }
      set
      {
        __isset.favoriteDecks = true;
        this._favoriteDecks = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool cards;
      public bool planeswalkers;
      public bool claimableRewards;
      public bool decks;
      public bool favoriteDecks;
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
                Cards = new List<CardInfo>();
                TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  CardInfo _elem2;
                  _elem2 = new CardInfo();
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
                Planeswalkers = new List<PlaneswalkerInfo>();
                TList _list3 = iprot.ReadListBegin();
                for( int _i4 = 0; _i4 < _list3.Count; ++_i4)
                {
                  PlaneswalkerInfo _elem5;
                  _elem5 = new PlaneswalkerInfo();
                  _elem5.Read(iprot);
                  Planeswalkers.Add(_elem5);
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
                ClaimableRewards = new List<ClaimableRewardInfo>();
                TList _list6 = iprot.ReadListBegin();
                for( int _i7 = 0; _i7 < _list6.Count; ++_i7)
                {
                  ClaimableRewardInfo _elem8;
                  _elem8 = new ClaimableRewardInfo();
                  _elem8.Read(iprot);
                  ClaimableRewards.Add(_elem8);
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
                Decks = new List<DeckInfo>();
                TList _list9 = iprot.ReadListBegin();
                for( int _i10 = 0; _i10 < _list9.Count; ++_i10)
                {
                  DeckInfo _elem11;
                  _elem11 = new DeckInfo();
                  _elem11.Read(iprot);
                  Decks.Add(_elem11);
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
                FavoriteDecks = new List<FavoriteDeckInfo>();
                TList _list12 = iprot.ReadListBegin();
                for( int _i13 = 0; _i13 < _list12.Count; ++_i13)
                {
                  FavoriteDeckInfo _elem14;
                  _elem14 = new FavoriteDeckInfo();
                  _elem14.Read(iprot);
                  FavoriteDecks.Add(_elem14);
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
      TStruct struc = new TStruct("CollectionInfo");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Cards != null && (__isset.cards || forceIsSet)) {
        field.Name = "cards";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Cards.Count));
          foreach (CardInfo _iter15 in Cards)
          {
            _iter15.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Planeswalkers != null && (__isset.planeswalkers || forceIsSet)) {
        field.Name = "planeswalkers";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Planeswalkers.Count));
          foreach (PlaneswalkerInfo _iter16 in Planeswalkers)
          {
            _iter16.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ClaimableRewards != null && (__isset.claimableRewards || forceIsSet)) {
        field.Name = "claimableRewards";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ClaimableRewards.Count));
          foreach (ClaimableRewardInfo _iter17 in ClaimableRewards)
          {
            _iter17.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Decks != null && (__isset.decks || forceIsSet)) {
        field.Name = "decks";
        field.Type = TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Decks.Count));
          foreach (DeckInfo _iter18 in Decks)
          {
            _iter18.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (FavoriteDecks != null && (__isset.favoriteDecks || forceIsSet)) {
        field.Name = "favoriteDecks";
        field.Type = TType.List;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, FavoriteDecks.Count));
          foreach (FavoriteDeckInfo _iter19 in FavoriteDecks)
          {
            _iter19.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("CollectionInfo(");
      bool __first = true;
      if (Cards != null && __isset.cards) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Cards: ");
        __sb.Append(Cards);
      }
      if (Planeswalkers != null && __isset.planeswalkers) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Planeswalkers: ");
        __sb.Append(Planeswalkers);
      }
      if (ClaimableRewards != null && __isset.claimableRewards) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ClaimableRewards: ");
        __sb.Append(ClaimableRewards);
      }
      if (Decks != null && __isset.decks) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Decks: ");
        __sb.Append(Decks);
      }
      if (FavoriteDecks != null && __isset.favoriteDecks) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FavoriteDecks: ");
        __sb.Append(FavoriteDecks);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
