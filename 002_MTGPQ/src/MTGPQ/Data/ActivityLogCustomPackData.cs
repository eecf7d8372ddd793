namespace MTGPQ.Data
{
  [System.Serializable]
  public class ActivityLogCustomPackData : Thrift.Protocol.TBase, IComponent, Thrift.Protocol.TAbstractBase
  {
    private string _id;
    private string _title;
    private string _message;
    private string _caption;
    private int _softCurrency;
    private int _hardCurrency;
    private System.Collections.Generic.List<ActivityLogCustomPackItem> _items;
    private CallToActionData _callToAction1;
    private CallToActionData _callToAction2;
    private WidgetCategory _category;
    private WidgetSize _size;
    private string _picture;
    private string _productId;

    public Isset __isset;

    public ActivityLogCustomPackData()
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

    public string Message
    {
      get
      {
        return _message;
      }
      set
      {
        __isset.message = true;
        this._message = value;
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

    public int SoftCurrency
    {
      get
      {
        return _softCurrency;
      }
      set
      {
        __isset.softCurrency = true;
        this._softCurrency = value;
      }
    }

    public int HardCurrency
    {
      get
      {
        return _hardCurrency;
      }
      set
      {
        __isset.hardCurrency = true;
        this._hardCurrency = value;
      }
    }

    public System.Collections.Generic.List<ActivityLogCustomPackItem> Items
    {
      get
      {
        return _items;
      }
      set
      {
        __isset.items = true;
        this._items = value;
      }
    }

    public CallToActionData CallToAction1
    {
      get
      {
        return _callToAction1;
      }
      set
      {
        __isset.callToAction1 = true;
        this._callToAction1 = value;
      }
    }

    public CallToActionData CallToAction2
    {
      get
      {
        return _callToAction2;
      }
      set
      {
        __isset.callToAction2 = true;
        this._callToAction2 = value;
      }
    }

    public WidgetCategory Category
    {
      get
      {
        return _category;
      }
      set
      {
        __isset.category = true;
        this._category = value;
      }
    }

    public WidgetSize Size
    {
      get
      {
        return _size;
      }
      set
      {
        __isset.size = true;
        this._size = value;
      }
    }

    public string Picture
    {
      get
      {
        return _picture;
      }
      set
      {
        __isset.picture = true;
        this._picture = value;
      }
    }

    public string ProductId
    {
      get
      {
        return _productId;
      }
      set
      {
        __isset.productId = true;
        this._productId = value;
      }
    }

    [System.Serializable]
    public struct Isset
    {
      public bool id;
      public bool title;
      public bool message;
      public bool caption;
      public bool softCurrency;
      public bool hardCurrency;
      public bool items;
      public bool callToAction1;
      public bool callToAction2;
      public bool category;
      public bool size;
      public bool picture;
      public bool productId;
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
            if (field.Type == Thrift.Protocol.TType.String) {
              Message = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.String) {
              Caption = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.I32) {
              SoftCurrency = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.I32) {
              HardCurrency = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                Items = new System.Collections.Generic.List<ActivityLogCustomPackItem>();
                Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  ActivityLogCustomPackItem _elem2;
                  _elem2 = new ActivityLogCustomPackItem();
                  _elem2.Read(iprot);
                  Items.Add(_elem2);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              CallToAction1 = new CallToActionData();
              CallToAction1.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              CallToAction2 = new CallToActionData();
              CallToAction2.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Category = (WidgetCategory)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Size = (WidgetSize)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == Thrift.Protocol.TType.String) {
              Picture = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == Thrift.Protocol.TType.String) {
              ProductId = iprot.ReadString();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ActivityLogCustomPackData");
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
      if (Message != null && (__isset.message || forceIsSet))
      {
        field.Name = "message";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Message);
        oprot.WriteFieldEnd();
      }
      if (Caption != null && (__isset.caption || forceIsSet))
      {
        field.Name = "caption";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Caption);
        oprot.WriteFieldEnd();
      }
      if (__isset.softCurrency || forceIsSet)
      {
        field.Name = "softCurrency";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(SoftCurrency);
        oprot.WriteFieldEnd();
      }
      if (__isset.hardCurrency || forceIsSet)
      {
        field.Name = "hardCurrency";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(HardCurrency);
        oprot.WriteFieldEnd();
      }
      if (Items != null && (__isset.items || forceIsSet))
      {
        field.Name = "items";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Items.Count));
          foreach (ActivityLogCustomPackItem _iter3 in Items)
          {
            _iter3.Write(oprot, false);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (CallToAction1 != null && (__isset.callToAction1 || forceIsSet))
      {
        field.Name = "callToAction1";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        CallToAction1.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (CallToAction2 != null && (__isset.callToAction2 || forceIsSet))
      {
        field.Name = "callToAction2";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        CallToAction2.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.category || forceIsSet)
      {
        field.Name = "category";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Category);
        oprot.WriteFieldEnd();
      }
      if (__isset.size || forceIsSet)
      {
        field.Name = "size";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Size);
        oprot.WriteFieldEnd();
      }
      if (Picture != null && (__isset.picture || forceIsSet))
      {
        field.Name = "picture";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Picture);
        oprot.WriteFieldEnd();
      }
      if (ProductId != null && (__isset.productId || forceIsSet))
      {
        field.Name = "productId";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ProductId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ActivityLogCustomPackData(");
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
      if (Message != null && __isset.message) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Message: ");
        __sb.Append(Message);
      }
      if (Caption != null && __isset.caption) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Caption: ");
        __sb.Append(Caption);
      }
      if (__isset.softCurrency) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SoftCurrency: ");
        __sb.Append(SoftCurrency);
      }
      if (__isset.hardCurrency) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("HardCurrency: ");
        __sb.Append(HardCurrency);
      }
      if (Items != null && __isset.items) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Items: ");
        __sb.Append(Items);
      }
      if (CallToAction1 != null && __isset.callToAction1) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CallToAction1: ");
        __sb.Append(CallToAction1== null ? "<null>" : CallToAction1.ToString());
      }
      if (CallToAction2 != null && __isset.callToAction2) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CallToAction2: ");
        __sb.Append(CallToAction2== null ? "<null>" : CallToAction2.ToString());
      }
      if (__isset.category) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Category: ");
        __sb.Append(Category);
      }
      if (__isset.size) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Size: ");
        __sb.Append(Size);
      }
      if (Picture != null && __isset.picture) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Picture: ");
        __sb.Append(Picture);
      }
      if (ProductId != null && __isset.productId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ProductId: ");
        __sb.Append(ProductId);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
