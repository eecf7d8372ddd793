namespace MTGPQ.Data
{
  [System.Serializable]
  public class SalvageConversionData : Thrift.Protocol.TBase, IComponent, Thrift.Protocol.TAbstractBase
  {
    private string _id;
    private System.Collections.Generic.Dictionary<FormatType, double> _format;
    private System.Collections.Generic.Dictionary<ManaColor, double> _color;
    private System.Collections.Generic.Dictionary<Rarity, double> _rarity;
    private double _noDuplicate;

    public Isset __isset;

    public SalvageConversionData()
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

    public System.Collections.Generic.Dictionary<FormatType, double> Format
    {
      get
      {
        return _format;
      }
      set
      {
        __isset.format = true;
        this._format = value;
      }
    }

    public System.Collections.Generic.Dictionary<ManaColor, double> Color
    {
      get
      {
        return _color;
      }
      set
      {
        __isset.color = true;
        this._color = value;
      }
    }

    public System.Collections.Generic.Dictionary<Rarity, double> Rarity
    {
      get
      {
        return _rarity;
      }
      set
      {
        __isset.rarity = true;
        this._rarity = value;
      }
    }

    public double NoDuplicate
    {
      get
      {
        return _noDuplicate;
      }
      set
      {
        __isset.noDuplicate = true;
        this._noDuplicate = value;
      }
    }

    // What a duplicate card salvages into: the base value of its set's format times its rarity's, rounded
    public int GetValueForCard(MTGPQ.Model.CollectionCard card)
    {
      double format;
      double rarity;
      if (card.CardSet == null || Format == null || Rarity == null
        || !Format.TryGetValue(card.CardSet.Format, out format) || !Rarity.TryGetValue(card.Data.Rarity, out rarity))
      {
        return 0;
      }
      return (int)System.Math.Round(format * rarity);
    }

    [System.Serializable]
    public struct Isset
    {
      public bool id;
      public bool format;
      public bool color;
      public bool rarity;
      public bool noDuplicate;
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
            if (field.Type == Thrift.Protocol.TType.Map) {
              {
                Format = new System.Collections.Generic.Dictionary<FormatType, double>();
                Thrift.Protocol.TMap _map0 = iprot.ReadMapBegin();
                for( int _i1 = 0; _i1 < _map0.Count; ++_i1)
                {
                  FormatType _key2;
                  double _val3;
                  _key2 = (FormatType)iprot.ReadI32();
                  _val3 = iprot.ReadDouble();
                  Format[_key2] = _val3;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Map) {
              {
                Color = new System.Collections.Generic.Dictionary<ManaColor, double>();
                Thrift.Protocol.TMap _map4 = iprot.ReadMapBegin();
                for( int _i5 = 0; _i5 < _map4.Count; ++_i5)
                {
                  ManaColor _key6;
                  double _val7;
                  _key6 = (ManaColor)iprot.ReadI32();
                  _val7 = iprot.ReadDouble();
                  Color[_key6] = _val7;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.Map) {
              {
                Rarity = new System.Collections.Generic.Dictionary<Rarity, double>();
                Thrift.Protocol.TMap _map8 = iprot.ReadMapBegin();
                for( int _i9 = 0; _i9 < _map8.Count; ++_i9)
                {
                  Rarity _key10;
                  double _val11;
                  _key10 = (Rarity)iprot.ReadI32();
                  _val11 = iprot.ReadDouble();
                  Rarity[_key10] = _val11;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.Double) {
              NoDuplicate = iprot.ReadDouble();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SalvageConversionData");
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
      if (Format != null && (__isset.format || forceIsSet))
      {
        field.Name = "format";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I32, Thrift.Protocol.TType.Double, Format.Count));
          foreach (FormatType _iter12 in Format.Keys)
          {
            oprot.WriteI32((int)_iter12);
            oprot.WriteDouble(Format[_iter12]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Color != null && (__isset.color || forceIsSet))
      {
        field.Name = "color";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I32, Thrift.Protocol.TType.Double, Color.Count));
          foreach (ManaColor _iter13 in Color.Keys)
          {
            oprot.WriteI32((int)_iter13);
            oprot.WriteDouble(Color[_iter13]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Rarity != null && (__isset.rarity || forceIsSet))
      {
        field.Name = "rarity";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I32, Thrift.Protocol.TType.Double, Rarity.Count));
          foreach (Rarity _iter14 in Rarity.Keys)
          {
            oprot.WriteI32((int)_iter14);
            oprot.WriteDouble(Rarity[_iter14]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.noDuplicate || forceIsSet)
      {
        field.Name = "noDuplicate";
        field.Type = Thrift.Protocol.TType.Double;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(NoDuplicate);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("SalvageConversionData(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (Format != null && __isset.format) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Format: ");
        __sb.Append(Format);
      }
      if (Color != null && __isset.color) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Color: ");
        __sb.Append(Color);
      }
      if (Rarity != null && __isset.rarity) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Rarity: ");
        __sb.Append(Rarity);
      }
      if (__isset.noDuplicate) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("NoDuplicate: ");
        __sb.Append(NoDuplicate);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
