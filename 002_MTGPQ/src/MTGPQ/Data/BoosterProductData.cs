namespace MTGPQ.Data
{
  [System.Serializable]
  public class BoosterProductData : Thrift.Protocol.TBase, IComponent, Thrift.Protocol.TAbstractBase
  {
    private string _id;
    private int _nbCards;
    private string _background;
    private System.Collections.Generic.List<CardWeightData> _weights;
    private bool _hideBoosterInCount;
    private bool _hideCardCount;
    private bool _noDuplicatedCard;

    public Isset __isset;

    public BoosterProductData()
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

    public int NbCards
    {
      get
      {
        return _nbCards;
      }
      set
      {
        __isset.nbCards = true;
        this._nbCards = value;
      }
    }

    public string Background
    {
      get
      {
        return _background;
      }
      set
      {
        __isset.background = true;
        this._background = value;
      }
    }

    public System.Collections.Generic.List<CardWeightData> Weights
    {
      get
      {
        return _weights;
      }
      set
      {
        __isset.weights = true;
        this._weights = value;
      }
    }

    public bool HideBoosterInCount
    {
      get
      {
        return _hideBoosterInCount;
      }
      set
      {
        __isset.hideBoosterInCount = true;
        this._hideBoosterInCount = value;
      }
    }

    public bool HideCardCount
    {
      get
      {
        return _hideCardCount;
      }
      set
      {
        __isset.hideCardCount = true;
        this._hideCardCount = value;
      }
    }

    public bool NoDuplicatedCard
    {
      get
      {
        return _noDuplicatedCard;
      }
      set
      {
        __isset.noDuplicatedCard = true;
        this._noDuplicatedCard = value;
      }
    }

    [System.Serializable]
    public struct Isset
    {
      public bool id;
      public bool nbCards;
      public bool background;
      public bool weights;
      public bool hideBoosterInCount;
      public bool hideCardCount;
      public bool noDuplicatedCard;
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
              NbCards = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.String) {
              Background = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                Weights = new System.Collections.Generic.List<CardWeightData>();
                Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  CardWeightData _elem2;
                  _elem2 = new CardWeightData();
                  _elem2.Read(iprot);
                  Weights.Add(_elem2);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              HideBoosterInCount = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              HideCardCount = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              NoDuplicatedCard = iprot.ReadBool();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("BoosterProductData");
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
      if (__isset.nbCards || forceIsSet)
      {
        field.Name = "nbCards";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(NbCards);
        oprot.WriteFieldEnd();
      }
      if (Background != null && (__isset.background || forceIsSet))
      {
        field.Name = "background";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Background);
        oprot.WriteFieldEnd();
      }
      if (Weights != null && (__isset.weights || forceIsSet))
      {
        field.Name = "weights";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Weights.Count));
          foreach (CardWeightData _iter3 in Weights)
          {
            _iter3.Write(oprot, false);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.hideBoosterInCount || forceIsSet)
      {
        field.Name = "hideBoosterInCount";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(HideBoosterInCount);
        oprot.WriteFieldEnd();
      }
      if (__isset.hideCardCount || forceIsSet)
      {
        field.Name = "hideCardCount";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(HideCardCount);
        oprot.WriteFieldEnd();
      }
      if (__isset.noDuplicatedCard || forceIsSet)
      {
        field.Name = "noDuplicatedCard";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(NoDuplicatedCard);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("BoosterProductData(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (__isset.nbCards) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("NbCards: ");
        __sb.Append(NbCards);
      }
      if (Background != null && __isset.background) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Background: ");
        __sb.Append(Background);
      }
      if (Weights != null && __isset.weights) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Weights: ");
        __sb.Append(Weights);
      }
      if (__isset.hideBoosterInCount) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("HideBoosterInCount: ");
        __sb.Append(HideBoosterInCount);
      }
      if (__isset.hideCardCount) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("HideCardCount: ");
        __sb.Append(HideCardCount);
      }
      if (__isset.noDuplicatedCard) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("NoDuplicatedCard: ");
        __sb.Append(NoDuplicatedCard);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
