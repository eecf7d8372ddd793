using System.Collections.Generic;
namespace MTGPQ.Data
{
  [System.Serializable]
  public class ProductStoreData : Thrift.Protocol.TBase, IComponent, Thrift.Protocol.TAbstractBase
  {
    private string _id;
    private string _nameLocKey;
    private string _caption;
    private string _description;
    private string _longDescription;
    private string _iconMiddle;
    private string _productBanner;
    private string _boosterBackground;
    private ProductVaultType _vaultType;
    private ProductGroupType _productGroupType;
    private WidgetPromotionLayout _promoLayout;
    private string _specialTitle;
    private string _specialRemainingTime;
    private List<DateRange> _dates;
    private List<SegmentData> _visibleSegments;


    public List<DateRange> Dates
    {
      get
      {
        return _dates;
      }
      set
      {
        __isset.dates = true;
        this._dates = value;
      }
    }

    public List<SegmentData> VisibleSegments
    {
      get
      {
        return _visibleSegments;
      }
      set
      {
        __isset.visibleSegments = true;
        this._visibleSegments = value;
      }
    }

    public Isset __isset;

    public ProductStoreData()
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

    public string NameLocKey
    {
      get
      {
        return _nameLocKey;
      }
      set
      {
        __isset.nameLocKey = true;
        this._nameLocKey = value;
      }
    }

    public string Caption
    {
      get
      {
        return _caption;
      }
      set
      {
        __isset.caption = true;
        this._caption = value;
      }
    }

    public string Description
    {
      get
      {
        return _description;
      }
      set
      {
        __isset.description = true;
        this._description = value;
      }
    }

    public string LongDescription
    {
      get
      {
        return _longDescription;
      }
      set
      {
        __isset.longDescription = true;
        this._longDescription = value;
      }
    }

    public string IconTop { get; set; }

    public string IconMiddle
    {
      get
      {
        return _iconMiddle;
      }
      set
      {
        __isset.iconMiddle = true;
        this._iconMiddle = value;
      }
    }

    public string ProductBanner
    {
      get
      {
        return _productBanner;
      }
      set
      {
        __isset.productBanner = true;
        this._productBanner = value;
      }
    }

    public string BoosterBackground
    {
      get
      {
        return _boosterBackground;
      }
      set
      {
        __isset.boosterBackground = true;
        this._boosterBackground = value;
      }
    }

    public ProductVaultType VaultType
    {
      get
      {
        return _vaultType;
      }
      set
      {
        __isset.vaultType = true;
        this._vaultType = value;
      }
    }

    public ProductGroupType ProductGroupType
    {
      get
      {
        return _productGroupType;
      }
      set
      {
        __isset.productGroupType = true;
        this._productGroupType = value;
      }
    }

    public WidgetPromotionLayout PromoLayout
    {
      get
      {
        return _promoLayout;
      }
      set
      {
        __isset.promoLayout = true;
        this._promoLayout = value;
      }
    }

    public string SpecialTitle
    {
      get
      {
        return _specialTitle;
      }
      set
      {
        __isset.specialTitle = true;
        this._specialTitle = value;
      }
    }

    public string SpecialRemainingTime
    {
      get
      {
        return _specialRemainingTime;
      }
      set
      {
        __isset.specialRemainingTime = true;
        this._specialRemainingTime = value;
      }
    }

    [System.Serializable]
    public struct Isset
    {
      public bool id;
      public bool nameLocKey;
      public bool caption;
      public bool description;
      public bool longDescription;
      public bool iconMiddle;
      public bool productBanner;
      public bool boosterBackground;
      public bool vaultType;
      public bool productGroupType;
      public bool promoLayout;
      public bool specialTitle;
      public bool specialRemainingTime;
      public bool dates;
      public bool visibleSegments;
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
              NameLocKey = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.String) {
              Caption = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.String) {
              Description = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.String) {
              LongDescription = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.String) {
              IconMiddle = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.String) {
              ProductBanner = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == Thrift.Protocol.TType.String) {
              BoosterBackground = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == Thrift.Protocol.TType.I32) {
              VaultType = (ProductVaultType)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == Thrift.Protocol.TType.I32) {
              ProductGroupType = (ProductGroupType)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == Thrift.Protocol.TType.I32) {
              PromoLayout = (WidgetPromotionLayout)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == Thrift.Protocol.TType.String) {
              SpecialTitle = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == Thrift.Protocol.TType.String) {
              SpecialRemainingTime = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                Dates = new List<DateRange>();
                Thrift.Protocol.TList _list = iprot.ReadListBegin();
                for( int _i = 0; _i < _list.Count; ++_i)
                {
                  DateRange _elem = new DateRange();
                  _elem.Read(iprot);
                  Dates.Add(_elem);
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
                VisibleSegments = new List<SegmentData>();
                Thrift.Protocol.TList _list = iprot.ReadListBegin();
                for( int _i = 0; _i < _list.Count; ++_i)
                {
                  SegmentData _elem = new SegmentData();
                  _elem.Read(iprot);
                  VisibleSegments.Add(_elem);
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ProductStoreData");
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
      if (NameLocKey != null && (__isset.nameLocKey || forceIsSet))
      {
        field.Name = "nameLocKey";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(NameLocKey);
        oprot.WriteFieldEnd();
      }
      if (Caption != null && (__isset.caption || forceIsSet))
      {
        field.Name = "caption";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Caption);
        oprot.WriteFieldEnd();
      }
      if (Description != null && (__isset.description || forceIsSet))
      {
        field.Name = "description";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Description);
        oprot.WriteFieldEnd();
      }
      if (LongDescription != null && (__isset.longDescription || forceIsSet))
      {
        field.Name = "longDescription";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(LongDescription);
        oprot.WriteFieldEnd();
      }
      if (IconMiddle != null && (__isset.iconMiddle || forceIsSet))
      {
        field.Name = "iconMiddle";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(IconMiddle);
        oprot.WriteFieldEnd();
      }
      if (ProductBanner != null && (__isset.productBanner || forceIsSet))
      {
        field.Name = "productBanner";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ProductBanner);
        oprot.WriteFieldEnd();
      }
      if (BoosterBackground != null && (__isset.boosterBackground || forceIsSet))
      {
        field.Name = "boosterBackground";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(BoosterBackground);
        oprot.WriteFieldEnd();
      }
      if (__isset.vaultType || forceIsSet)
      {
        field.Name = "vaultType";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)VaultType);
        oprot.WriteFieldEnd();
      }
      if (__isset.productGroupType || forceIsSet)
      {
        field.Name = "productGroupType";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)ProductGroupType);
        oprot.WriteFieldEnd();
      }
      if (__isset.promoLayout || forceIsSet)
      {
        field.Name = "promoLayout";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)PromoLayout);
        oprot.WriteFieldEnd();
      }
      if (SpecialTitle != null && (__isset.specialTitle || forceIsSet))
      {
        field.Name = "specialTitle";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(SpecialTitle);
        oprot.WriteFieldEnd();
      }
      if (SpecialRemainingTime != null && (__isset.specialRemainingTime || forceIsSet))
      {
        field.Name = "specialRemainingTime";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(SpecialRemainingTime);
        oprot.WriteFieldEnd();
      }
      if (Dates != null && (__isset.dates || forceIsSet)) {
        field.Name = "dates";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Dates.Count));
          foreach (DateRange _iter in Dates)
          {
            _iter.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (VisibleSegments != null && (__isset.visibleSegments || forceIsSet)) {
        field.Name = "visibleSegments";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, VisibleSegments.Count));
          foreach (SegmentData _iter in VisibleSegments)
          {
            _iter.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ProductStoreData(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (NameLocKey != null && __isset.nameLocKey) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("NameLocKey: ");
        __sb.Append(NameLocKey);
      }
      if (Caption != null && __isset.caption) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Caption: ");
        __sb.Append(Caption);
      }
      if (Description != null && __isset.description) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Description: ");
        __sb.Append(Description);
      }
      if (LongDescription != null && __isset.longDescription) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LongDescription: ");
        __sb.Append(LongDescription);
      }
      if (IconMiddle != null && __isset.iconMiddle) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("IconMiddle: ");
        __sb.Append(IconMiddle);
      }
      if (ProductBanner != null && __isset.productBanner) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ProductBanner: ");
        __sb.Append(ProductBanner);
      }
      if (BoosterBackground != null && __isset.boosterBackground) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BoosterBackground: ");
        __sb.Append(BoosterBackground);
      }
      if (__isset.vaultType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("VaultType: ");
        __sb.Append(VaultType);
      }
      if (__isset.productGroupType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ProductGroupType: ");
        __sb.Append(ProductGroupType);
      }
      if (__isset.promoLayout) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PromoLayout: ");
        __sb.Append(PromoLayout);
      }
      if (SpecialTitle != null && __isset.specialTitle) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SpecialTitle: ");
        __sb.Append(SpecialTitle);
      }
      if (SpecialRemainingTime != null && __isset.specialRemainingTime) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SpecialRemainingTime: ");
        __sb.Append(SpecialRemainingTime);
      }
      if (Dates != null && __isset.dates) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Dates: ");
        __sb.Append(Dates);
      }
      if (VisibleSegments != null && __isset.visibleSegments) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("VisibleSegments: ");
        __sb.Append(VisibleSegments);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

    public string GetLocalizedName()
    {
      return Lorrorio.Localization.Localization.GetString(NameLocKey);
    }

  }

}
