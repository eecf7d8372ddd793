using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Data
{
  [Serializable]
  public class DeckInfo : TBase
  {
    private string _id;
    private string _staticId;
    private string _name;
    private string _planeswalkerId;
    private List<string> _cards;
    private List<string> _wishlist;
    private bool _isThemeDeck;
    private bool _isEventDeck;
    private bool _completed;
    private bool _rewardClaimed;
    private string _sourceDeckId;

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

    public string Name
    {
      get
      {
        return _name;
      }
      set
      {
        __isset.name = true;
        this._name = value;
      }
    }

    public string PlaneswalkerId
    {
      get
      {
        return _planeswalkerId;
      }
      set
      {
        __isset.planeswalkerId = true;
        this._planeswalkerId = value;
      }
    }

    public List<string> Cards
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

    public List<string> Wishlist
    {
      get
      {
        return _wishlist;
      }
      set
      {
        __isset.wishlist = true;
        this._wishlist = value;
      }
    }

    public bool IsThemeDeck
    {
      get
      {
        return _isThemeDeck;
      }
      set
      {
        __isset.isThemeDeck = true;
        this._isThemeDeck = value;
      }
    }

    public bool IsEventDeck
    {
      get
      {
        return _isEventDeck;
      }
      set
      {
        __isset.isEventDeck = true;
        this._isEventDeck = value;
      }
    }

    public bool Completed
    {
      get
      {
        return _completed;
      }
      set
      {
        __isset.completed = true;
        this._completed = value;
      }
    }

    public bool RewardClaimed
    {
      get
      {
        return _rewardClaimed;
      }
      set
      {
        __isset.rewardClaimed = true;
        this._rewardClaimed = value;
      }
    }

    public string SourceDeckId
    {
      get
      {
        return _sourceDeckId;
      }
      set
      {
        __isset.sourceDeckId = true;
        this._sourceDeckId = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool staticId;
      public bool name;
      public bool planeswalkerId;
      public bool cards;
      public bool wishlist;
      public bool isThemeDeck;
      public bool isEventDeck;
      public bool completed;
      public bool rewardClaimed;
      public bool sourceDeckId;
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
            if (field.Type == TType.String) {
              Name = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              PlaneswalkerId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.List) {
              {
                Cards = new List<string>();
                TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  string _elem2;
                  _elem2 = iprot.ReadString();
                  Cards.Add(_elem2);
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
                Wishlist = new List<string>();
                TList _list3 = iprot.ReadListBegin();
                for( int _i4 = 0; _i4 < _list3.Count; ++_i4)
                {
                  string _elem5;
                  _elem5 = iprot.ReadString();
                  Wishlist.Add(_elem5);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Bool) {
              IsThemeDeck = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.Bool) {
              IsEventDeck = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.Bool) {
              Completed = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.Bool) {
              RewardClaimed = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.String) {
              SourceDeckId = iprot.ReadString();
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
      TStruct struc = new TStruct("DeckInfo");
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
      if (Name != null && (__isset.name || forceIsSet)) {
        field.Name = "name";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Name);
        oprot.WriteFieldEnd();
      }
      if (PlaneswalkerId != null && (__isset.planeswalkerId || forceIsSet)) {
        field.Name = "planeswalkerId";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(PlaneswalkerId);
        oprot.WriteFieldEnd();
      }
      if (Cards != null && (__isset.cards || forceIsSet)) {
        field.Name = "cards";
        field.Type = TType.List;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, Cards.Count));
          foreach (string _iter6 in Cards)
          {
            oprot.WriteString(_iter6);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Wishlist != null && (__isset.wishlist || forceIsSet)) {
        field.Name = "wishlist";
        field.Type = TType.List;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, Wishlist.Count));
          foreach (string _iter7 in Wishlist)
          {
            oprot.WriteString(_iter7);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.isThemeDeck || forceIsSet) {
        field.Name = "isThemeDeck";
        field.Type = TType.Bool;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(IsThemeDeck);
        oprot.WriteFieldEnd();
      }
      if (__isset.isEventDeck || forceIsSet) {
        field.Name = "isEventDeck";
        field.Type = TType.Bool;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(IsEventDeck);
        oprot.WriteFieldEnd();
      }
      if (__isset.completed || forceIsSet) {
        field.Name = "completed";
        field.Type = TType.Bool;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Completed);
        oprot.WriteFieldEnd();
      }
      if (__isset.rewardClaimed || forceIsSet) {
        field.Name = "rewardClaimed";
        field.Type = TType.Bool;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(RewardClaimed);
        oprot.WriteFieldEnd();
      }
      if (SourceDeckId != null && (__isset.sourceDeckId || forceIsSet)) {
        field.Name = "sourceDeckId";
        field.Type = TType.String;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(SourceDeckId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("DeckInfo(");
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
      if (Name != null && __isset.name) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Name: ");
        __sb.Append(Name);
      }
      if (PlaneswalkerId != null && __isset.planeswalkerId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PlaneswalkerId: ");
        __sb.Append(PlaneswalkerId);
      }
      if (Cards != null && __isset.cards) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Cards: ");
        __sb.Append(Cards);
      }
      if (Wishlist != null && __isset.wishlist) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Wishlist: ");
        __sb.Append(Wishlist);
      }
      if (__isset.isThemeDeck) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("IsThemeDeck: ");
        __sb.Append(IsThemeDeck);
      }
      if (__isset.isEventDeck) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("IsEventDeck: ");
        __sb.Append(IsEventDeck);
      }
      if (__isset.completed) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Completed: ");
        __sb.Append(Completed);
      }
      if (__isset.rewardClaimed) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RewardClaimed: ");
        __sb.Append(RewardClaimed);
      }
      if (SourceDeckId != null && __isset.sourceDeckId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SourceDeckId: ");
        __sb.Append(SourceDeckId);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
