namespace MTGPQ.Data
{
  [System.Serializable]
  public class CardData : Thrift.Protocol.TBase, IComponent, ILocalizationVariableLink, System.ICloneable, Thrift.Protocol.TAbstractBase
  {
    private string _id;
    private string _title;
    private System.Collections.Generic.List<CardType> _types;
    private System.Collections.Generic.List<CardSubType> _subTypes;
    private Rarity _rarity;
    private SeriesType _series;
    private System.Collections.Generic.List<string> _tags;
    private CardInternalStatus _internalStatus;
    private CardTransformType _transformType;
    private bool _forceShowMana;
    private int _buriedCost;
    private int _graveyardGems;
    private int _convokeCost;
    private System.Collections.Generic.List<string> _localizationVariables;
    private System.Collections.Generic.List<string> _dependencyComponents;
    private System.Collections.Generic.List<string> _dependencyAssets;
    private System.Collections.Generic.Dictionary<string, string> _preProcessedData;
    private string _transformId;
    private string _inventoryFullscreenString;
    private System.Collections.Generic.List<LocalizationVarLinkData> _localizationVarLink;

    public Isset __isset;

    public CardData()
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

    public string Title
    {
      get
      {
        return _title;
      }
      set
      {
        __isset.title = true;
        this._title = value;
      }
    }

    public System.Collections.Generic.List<CardType> Types
    {
      get
      {
        return _types;
      }
      set
      {
        __isset.types = true;
        this._types = value;
      }
    }

    public System.Collections.Generic.List<CardSubType> SubTypes
    {
      get
      {
        return _subTypes;
      }
      set
      {
        __isset.subTypes = true;
        this._subTypes = value;
      }
    }

    public Rarity Rarity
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

    public System.Collections.Generic.List<string> Tags
    {
      get
      {
        return _tags;
      }
      set
      {
        __isset.tags = true;
        this._tags = value;
      }
    }

    public CardInternalStatus InternalStatus
    {
      get
      {
        return _internalStatus;
      }
      set
      {
        __isset.internalStatus = true;
        this._internalStatus = value;
      }
    }

    public CardTransformType TransformType
    {
      get
      {
        return _transformType;
      }
      set
      {
        __isset.transformType = true;
        this._transformType = value;
      }
    }

    public bool ForceShowMana
    {
      get
      {
        return _forceShowMana;
      }
      set
      {
        __isset.forceShowMana = true;
        this._forceShowMana = value;
      }
    }

    public int BuriedCost
    {
      get
      {
        return _buriedCost;
      }
      set
      {
        __isset.buriedCost = true;
        this._buriedCost = value;
      }
    }

    public int GraveyardGems
    {
      get
      {
        return _graveyardGems;
      }
      set
      {
        __isset.graveyardGems = true;
        this._graveyardGems = value;
      }
    }

    public int ConvokeCost
    {
      get
      {
        return _convokeCost;
      }
      set
      {
        __isset.convokeCost = true;
        this._convokeCost = value;
      }
    }

    public System.Collections.Generic.List<string> LocalizationVariables
    {
      get
      {
        return _localizationVariables;
      }
      set
      {
        __isset.localizationVariables = true;
        this._localizationVariables = value;
      }
    }

    public System.Collections.Generic.List<string> DependencyComponents
    {
      get
      {
        return _dependencyComponents;
      }
      set
      {
        __isset.dependencyComponents = true;
        this._dependencyComponents = value;
      }
    }

    public System.Collections.Generic.List<string> DependencyAssets
    {
      get
      {
        return _dependencyAssets;
      }
      set
      {
        __isset.dependencyAssets = true;
        this._dependencyAssets = value;
      }
    }

    public System.Collections.Generic.Dictionary<string, string> PreProcessedData
    {
      get
      {
        return _preProcessedData;
      }
      set
      {
        __isset.preProcessedData = true;
        this._preProcessedData = value;
      }
    }

    public string TransformId
    {
      get
      {
        return _transformId;
      }
      set
      {
        __isset.transformId = true;
        this._transformId = value;
      }
    }

    public string InventoryFullscreenString
    {
      get
      {
        return _inventoryFullscreenString;
      }
      set
      {
        __isset.inventoryFullscreenString = true;
        this._inventoryFullscreenString = value;
      }
    }

    public System.Collections.Generic.List<LocalizationVarLinkData> LocalizationVarLink
    {
      get
      {
        return _localizationVarLink;
      }
      set
      {
        __isset.localizationVarLink = true;
        this._localizationVarLink = value;
      }
    }

    [System.Serializable]
    public struct Isset
    {
      public bool id;
      public bool title;
      public bool types;
      public bool subTypes;
      public bool rarity;
      public bool series;
      public bool tags;
      public bool internalStatus;
      public bool transformType;
      public bool forceShowMana;
      public bool buriedCost;
      public bool graveyardGems;
      public bool convokeCost;
      public bool localizationVariables;
      public bool dependencyComponents;
      public bool dependencyAssets;
      public bool preProcessedData;
      public bool transformId;
      public bool inventoryFullscreenString;
      public bool localizationVarLink;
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
              Title = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                Types = new System.Collections.Generic.List<CardType>();
                Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  CardType _elem2 = default(CardType);
                  _elem2 = (CardType)iprot.ReadI32();
                  Types.Add(_elem2);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                SubTypes = new System.Collections.Generic.List<CardSubType>();
                Thrift.Protocol.TList _list3 = iprot.ReadListBegin();
                for( int _i4 = 0; _i4 < _list3.Count; ++_i4)
                {
                  CardSubType _elem5 = default(CardSubType);
                  _elem5 = (CardSubType)iprot.ReadI32();
                  SubTypes.Add(_elem5);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Rarity = (Rarity)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Series = (SeriesType)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                Tags = new System.Collections.Generic.List<string>();
                Thrift.Protocol.TList _list6 = iprot.ReadListBegin();
                for( int _i7 = 0; _i7 < _list6.Count; ++_i7)
                {
                  string _elem8;
                  _elem8 = iprot.ReadString();
                  Tags.Add(_elem8);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == Thrift.Protocol.TType.I32) {
              InternalStatus = (CardInternalStatus)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == Thrift.Protocol.TType.I32) {
              TransformType = (CardTransformType)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              ForceShowMana = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == Thrift.Protocol.TType.I32) {
              BuriedCost = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == Thrift.Protocol.TType.I32) {
              GraveyardGems = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == Thrift.Protocol.TType.I32) {
              ConvokeCost = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                LocalizationVariables = new System.Collections.Generic.List<string>();
                Thrift.Protocol.TList _list9 = iprot.ReadListBegin();
                for( int _i10 = 0; _i10 < _list9.Count; ++_i10)
                {
                  string _elem11;
                  _elem11 = iprot.ReadString();
                  LocalizationVariables.Add(_elem11);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                DependencyComponents = new System.Collections.Generic.List<string>();
                Thrift.Protocol.TList _list12 = iprot.ReadListBegin();
                for( int _i13 = 0; _i13 < _list12.Count; ++_i13)
                {
                  string _elem14;
                  _elem14 = iprot.ReadString();
                  DependencyComponents.Add(_elem14);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                DependencyAssets = new System.Collections.Generic.List<string>();
                Thrift.Protocol.TList _list15 = iprot.ReadListBegin();
                for( int _i16 = 0; _i16 < _list15.Count; ++_i16)
                {
                  string _elem17;
                  _elem17 = iprot.ReadString();
                  DependencyAssets.Add(_elem17);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == Thrift.Protocol.TType.Map) {
              {
                PreProcessedData = new System.Collections.Generic.Dictionary<string, string>();
                Thrift.Protocol.TMap _map18 = iprot.ReadMapBegin();
                for( int _i19 = 0; _i19 < _map18.Count; ++_i19)
                {
                  string _key20;
                  string _val21;
                  _key20 = iprot.ReadString();
                  _val21 = iprot.ReadString();
                  PreProcessedData[_key20] = _val21;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            if (field.Type == Thrift.Protocol.TType.String) {
              TransformId = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 19:
            if (field.Type == Thrift.Protocol.TType.String) {
              InventoryFullscreenString = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 20:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                LocalizationVarLink = new System.Collections.Generic.List<LocalizationVarLinkData>();
                Thrift.Protocol.TList _list22 = iprot.ReadListBegin();
                for( int _i23 = 0; _i23 < _list22.Count; ++_i23)
                {
                  LocalizationVarLinkData _elem24;
                  _elem24 = new LocalizationVarLinkData();
                  _elem24.Read(iprot);
                  LocalizationVarLink.Add(_elem24);
                }
                iprot.ReadListEnd();
              }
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("CardData");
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
      if (Title != null && (__isset.title || forceIsSet))
      {
        field.Name = "title";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Title);
        oprot.WriteFieldEnd();
      }
      if (Types != null && (__isset.types || forceIsSet))
      {
        field.Name = "types";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.I32, Types.Count));
          foreach (CardType _iter25 in Types)
          {
            oprot.WriteI32((int)_iter25);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (SubTypes != null && (__isset.subTypes || forceIsSet))
      {
        field.Name = "subTypes";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.I32, SubTypes.Count));
          foreach (CardSubType _iter26 in SubTypes)
          {
            oprot.WriteI32((int)_iter26);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.rarity || forceIsSet)
      {
        field.Name = "rarity";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Rarity);
        oprot.WriteFieldEnd();
      }
      if (__isset.series || forceIsSet)
      {
        field.Name = "series";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Series);
        oprot.WriteFieldEnd();
      }
      if (Tags != null && (__isset.tags || forceIsSet))
      {
        field.Name = "tags";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.String, Tags.Count));
          foreach (string _iter27 in Tags)
          {
            oprot.WriteString(_iter27);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.internalStatus || forceIsSet)
      {
        field.Name = "internalStatus";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)InternalStatus);
        oprot.WriteFieldEnd();
      }
      if (__isset.transformType || forceIsSet)
      {
        field.Name = "transformType";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)TransformType);
        oprot.WriteFieldEnd();
      }
      if (__isset.forceShowMana || forceIsSet)
      {
        field.Name = "forceShowMana";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(ForceShowMana);
        oprot.WriteFieldEnd();
      }
      if (__isset.buriedCost || forceIsSet)
      {
        field.Name = "buriedCost";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(BuriedCost);
        oprot.WriteFieldEnd();
      }
      if (__isset.graveyardGems || forceIsSet)
      {
        field.Name = "graveyardGems";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(GraveyardGems);
        oprot.WriteFieldEnd();
      }
      if (__isset.convokeCost || forceIsSet)
      {
        field.Name = "convokeCost";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ConvokeCost);
        oprot.WriteFieldEnd();
      }
      if (LocalizationVariables != null && (__isset.localizationVariables || forceIsSet))
      {
        field.Name = "localizationVariables";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.String, LocalizationVariables.Count));
          foreach (string _iter28 in LocalizationVariables)
          {
            oprot.WriteString(_iter28);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (DependencyComponents != null && (__isset.dependencyComponents || forceIsSet))
      {
        field.Name = "dependencyComponents";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.String, DependencyComponents.Count));
          foreach (string _iter29 in DependencyComponents)
          {
            oprot.WriteString(_iter29);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (DependencyAssets != null && (__isset.dependencyAssets || forceIsSet))
      {
        field.Name = "dependencyAssets";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.String, DependencyAssets.Count));
          foreach (string _iter30 in DependencyAssets)
          {
            oprot.WriteString(_iter30);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (PreProcessedData != null && (__isset.preProcessedData || forceIsSet))
      {
        field.Name = "preProcessedData";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 17;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.String, Thrift.Protocol.TType.String, PreProcessedData.Count));
          foreach (string _iter31 in PreProcessedData.Keys)
          {
            oprot.WriteString(_iter31);
            oprot.WriteString(PreProcessedData[_iter31]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (TransformId != null && (__isset.transformId || forceIsSet))
      {
        field.Name = "transformId";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 18;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(TransformId);
        oprot.WriteFieldEnd();
      }
      if (InventoryFullscreenString != null && (__isset.inventoryFullscreenString || forceIsSet))
      {
        field.Name = "inventoryFullscreenString";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 19;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(InventoryFullscreenString);
        oprot.WriteFieldEnd();
      }
      if (LocalizationVarLink != null && (__isset.localizationVarLink || forceIsSet))
      {
        field.Name = "localizationVarLink";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 20;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, LocalizationVarLink.Count));
          foreach (LocalizationVarLinkData _iter32 in LocalizationVarLink)
          {
            _iter32.Write(oprot, false);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("CardData(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (Title != null && __isset.title) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Title: ");
        __sb.Append(Title);
      }
      if (Types != null && __isset.types) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Types: ");
        __sb.Append(Types);
      }
      if (SubTypes != null && __isset.subTypes) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SubTypes: ");
        __sb.Append(SubTypes);
      }
      if (__isset.rarity) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Rarity: ");
        __sb.Append(Rarity);
      }
      if (__isset.series) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Series: ");
        __sb.Append(Series);
      }
      if (Tags != null && __isset.tags) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Tags: ");
        __sb.Append(Tags);
      }
      if (__isset.internalStatus) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("InternalStatus: ");
        __sb.Append(InternalStatus);
      }
      if (__isset.transformType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TransformType: ");
        __sb.Append(TransformType);
      }
      if (__isset.forceShowMana) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ForceShowMana: ");
        __sb.Append(ForceShowMana);
      }
      if (__isset.buriedCost) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BuriedCost: ");
        __sb.Append(BuriedCost);
      }
      if (__isset.graveyardGems) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GraveyardGems: ");
        __sb.Append(GraveyardGems);
      }
      if (__isset.convokeCost) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ConvokeCost: ");
        __sb.Append(ConvokeCost);
      }
      if (LocalizationVariables != null && __isset.localizationVariables) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LocalizationVariables: ");
        __sb.Append(LocalizationVariables);
      }
      if (DependencyComponents != null && __isset.dependencyComponents) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DependencyComponents: ");
        __sb.Append(DependencyComponents);
      }
      if (DependencyAssets != null && __isset.dependencyAssets) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DependencyAssets: ");
        __sb.Append(DependencyAssets);
      }
      if (PreProcessedData != null && __isset.preProcessedData) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PreProcessedData: ");
        __sb.Append(PreProcessedData);
      }
      if (TransformId != null && __isset.transformId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TransformId: ");
        __sb.Append(TransformId);
      }
      if (InventoryFullscreenString != null && __isset.inventoryFullscreenString) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("InventoryFullscreenString: ");
        __sb.Append(InventoryFullscreenString);
      }
      if (LocalizationVarLink != null && __isset.localizationVarLink) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LocalizationVarLink: ");
        __sb.Append(LocalizationVarLink);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

    public object Clone()
    {
      Thrift.Transport.TMemoryBuffer buffer = new Thrift.Transport.TMemoryBuffer();
      Write(new Thrift.Protocol.TBinaryProtocol(buffer));
      CardData clone = new CardData();
      clone.Read(new Thrift.Protocol.TBinaryProtocol(new Thrift.Transport.TMemoryBuffer(buffer.GetBuffer())));
      return clone;
    }

    public string GetPreProcessedDataString(string key, string defaultValue)
    {
      string value;
      if (PreProcessedData != null && PreProcessedData.TryGetValue(key, out value))
      {
        return value;
      }
      return defaultValue;
    }

    public bool HasPreProcessedDataKey(string key)
    {
      return PreProcessedData != null && PreProcessedData.ContainsKey(key);
    }

    public bool GetPreProcessedDataBool(string key, bool defaultValue)
    {
      bool value;
      if (bool.TryParse(GetPreProcessedDataString(key, null), out value))
      {
        return value;
      }
      return defaultValue;
    }

    public int GetPreProcessedDataInt(string key, int defaultValue)
    {
      int value;
      if (int.TryParse(GetPreProcessedDataString(key, null), out value))
      {
        return value;
      }
      return defaultValue;
    }

  }

}
