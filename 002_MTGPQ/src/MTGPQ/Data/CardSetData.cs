namespace MTGPQ.Data
{
  [System.Serializable]
  public class CardSetData : Thrift.Protocol.TBase, IComponent, Thrift.Protocol.TAbstractBase
  {
    private string _id;
    private string _internalName;
    private string _nameLocalizationKey;
    private string _acronym;
    private SeriesType _series;
    private FormatType _format;
    private CurrencyType _craftingCurrency;
    private CurrencyType _salvagingCurrency;

    public Isset __isset;

    public CardSetData()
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

    public string InternalName
    {
      get
      {
        return _internalName;
      }
      set
      {
        __isset.internalName = true;
        this._internalName = value;
      }
    }

    public string NameLocalizationKey
    {
      get
      {
        return _nameLocalizationKey;
      }
      set
      {
        __isset.nameLocalizationKey = true;
        this._nameLocalizationKey = value;
      }
    }

    public string Acronym
    {
      get
      {
        return _acronym;
      }
      set
      {
        __isset.acronym = true;
        this._acronym = value;
      }
    }

    public SeriesType Series
    {
      get
      {
        return _series;
      }
      set
      {
        __isset.series = true;
        this._series = value;
      }
    }

    public FormatType Format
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

    public CurrencyType CraftingCurrency
    {
      get
      {
        return _craftingCurrency;
      }
      set
      {
        __isset.craftingCurrency = true;
        this._craftingCurrency = value;
      }
    }

    public CurrencyType SalvagingCurrency
    {
      get
      {
        return _salvagingCurrency;
      }
      set
      {
        __isset.salvagingCurrency = true;
        this._salvagingCurrency = value;
      }
    }

    [System.Serializable]
    public struct Isset
    {
      public bool id;
      public bool internalName;
      public bool nameLocalizationKey;
      public bool acronym;
      public bool series;
      public bool format;
      public bool craftingCurrency;
      public bool salvagingCurrency;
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
            if (field.Type == Thrift.Protocol.TType.String) {
              InternalName = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.String) {
              NameLocalizationKey = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.String) {
              Acronym = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Series = (SeriesType)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Format = (FormatType)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.I32) {
              CraftingCurrency = (CurrencyType)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == Thrift.Protocol.TType.I32) {
              SalvagingCurrency = (CurrencyType)iprot.ReadI32();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("CardSetData");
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
      if (InternalName != null && (__isset.internalName || forceIsSet))
      {
        field.Name = "internalName";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(InternalName);
        oprot.WriteFieldEnd();
      }
      if (NameLocalizationKey != null && (__isset.nameLocalizationKey || forceIsSet))
      {
        field.Name = "nameLocalizationKey";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(NameLocalizationKey);
        oprot.WriteFieldEnd();
      }
      if (Acronym != null && (__isset.acronym || forceIsSet))
      {
        field.Name = "acronym";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Acronym);
        oprot.WriteFieldEnd();
      }
      if (__isset.series || forceIsSet)
      {
        field.Name = "series";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Series);
        oprot.WriteFieldEnd();
      }
      if (__isset.format || forceIsSet)
      {
        field.Name = "format";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Format);
        oprot.WriteFieldEnd();
      }
      if (__isset.craftingCurrency || forceIsSet)
      {
        field.Name = "craftingCurrency";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)CraftingCurrency);
        oprot.WriteFieldEnd();
      }
      if (__isset.salvagingCurrency || forceIsSet)
      {
        field.Name = "salvagingCurrency";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)SalvagingCurrency);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("CardSetData(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (InternalName != null && __isset.internalName) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("InternalName: ");
        __sb.Append(InternalName);
      }
      if (NameLocalizationKey != null && __isset.nameLocalizationKey) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("NameLocalizationKey: ");
        __sb.Append(NameLocalizationKey);
      }
      if (Acronym != null && __isset.acronym) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Acronym: ");
        __sb.Append(Acronym);
      }
      if (__isset.series) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Series: ");
        __sb.Append(Series);
      }
      if (__isset.format) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Format: ");
        __sb.Append(Format);
      }
      if (__isset.craftingCurrency) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CraftingCurrency: ");
        __sb.Append(CraftingCurrency);
      }
      if (__isset.salvagingCurrency) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SalvagingCurrency: ");
        __sb.Append(SalvagingCurrency);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
