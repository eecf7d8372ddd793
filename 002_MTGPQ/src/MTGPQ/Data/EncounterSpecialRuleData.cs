namespace MTGPQ.Data
{
  [System.Serializable]
  public class EncounterSpecialRuleData : Thrift.Protocol.TBase, IComponent, Thrift.Protocol.TAbstractBase
  {
    private string _id;
    private EncounterSpecialRulesType _specialRuleType;
    private PlaneswalkerInfo _planeswalker;
    private System.Collections.Generic.List<string> _cardIds;
    private string _extra;

    public Isset __isset;

    public EncounterSpecialRuleData()
    {
    }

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

    public EncounterSpecialRulesType SpecialRuleType
    {
      get
      {
        return _specialRuleType;
      }
      set
      {
        __isset.specialRuleType = true;
        this._specialRuleType = value;
      }
    }

    public PlaneswalkerInfo Planeswalker
    {
      get
      {
        return _planeswalker;
      }
      set
      {
        __isset.planeswalker = true;
        this._planeswalker = value;
      }
    }

    public System.Collections.Generic.List<string> CardIds
    {
      get
      {
        return _cardIds;
      }
      set
      {
        __isset.cardIds = true;
        this._cardIds = value;
      }
    }

    public string Extra
    {
      get
      {
        return _extra;
      }
      set
      {
        __isset.extra = true;
        this._extra = value;
      }
    }

    [System.Serializable]
    public struct Isset
    {
      public bool id;
      public bool specialRuleType;
      public bool planeswalker;
      public bool cardIds;
      public bool extra;
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.String) {
              Id = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              SpecialRuleType = (EncounterSpecialRulesType)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Planeswalker = new PlaneswalkerInfo();
              Planeswalker.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                CardIds = new System.Collections.Generic.List<string>();
                Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  string _elem2;
                  _elem2 = iprot.ReadString();
                  CardIds.Add(_elem2);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.String) {
              Extra = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot, bool forceIsSet = false) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("EncounterSpecialRuleData");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (Id != null && (__isset.id || forceIsSet))
      {
        field.Name = "id";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      if (__isset.specialRuleType || forceIsSet)
      {
        field.Name = "specialRuleType";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)SpecialRuleType);
        oprot.WriteFieldEnd();
      }
      if (Planeswalker != null && (__isset.planeswalker || forceIsSet))
      {
        field.Name = "planeswalker";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        Planeswalker.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (CardIds != null && (__isset.cardIds || forceIsSet))
      {
        field.Name = "cardIds";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.String, CardIds.Count));
          foreach (string _iter3 in CardIds)
          {
            oprot.WriteString(_iter3);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Extra != null && (__isset.extra || forceIsSet))
      {
        field.Name = "extra";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Extra);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("EncounterSpecialRuleData(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (__isset.specialRuleType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SpecialRuleType: ");
        __sb.Append(SpecialRuleType);
      }
      if (Planeswalker != null && __isset.planeswalker) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Planeswalker: ");
        __sb.Append(Planeswalker== null ? "<null>" : Planeswalker.ToString());
      }
      if (CardIds != null && __isset.cardIds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CardIds: ");
        __sb.Append(CardIds);
      }
      if (Extra != null && __isset.extra) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Extra: ");
        __sb.Append(Extra);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
