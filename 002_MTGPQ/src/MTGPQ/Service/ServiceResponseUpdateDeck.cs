using System;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using MTGPQ.Data;

namespace MTGPQ.Service
{
  [Serializable]
  public class ServiceResponseUpdateDeck : TBase
  {
    private DeckInfo _deck;

    public DeckInfo Deck
    {
      get
      {
        return _deck;
      }
      set
      {
        __isset.deck = true;
        this._deck = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool deck;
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
            if (field.Type == TType.Struct) {
              Deck = new DeckInfo();
              Deck.Read(iprot);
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
      TStruct struc = new TStruct("ServiceResponseUpdateDeck");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Deck != null && (__isset.deck || forceIsSet)) {
        field.Name = "deck";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Deck.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ServiceResponseUpdateDeck(");
      bool __first = true;
      if (Deck != null && __isset.deck) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Deck: ");
        __sb.Append(Deck== null ? "<null>" : Deck.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
