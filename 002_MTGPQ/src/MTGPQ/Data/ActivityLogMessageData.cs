namespace MTGPQ.Data
{
  [System.Serializable]
  public class ActivityLogMessageData : Thrift.Protocol.TBase, IComponent, System.ICloneable, Thrift.Protocol.TAbstractBase
  {
    private string _id;
    private string _title;
    private string _message;
    private System.Collections.Generic.List<string> _titleLocVariable;
    private System.Collections.Generic.List<string> _messageTitleLocVariable;
    private System.Collections.Generic.List<string> _variables;
    private string _background;
    private ColorData _backgroundSolidColor;
    private string _picture;
    private WidgetCategory _category;
    private WidgetSize _size;
    private CallToActionData _callToAction1;
    private CallToActionData _callToAction2;
    private string _expirationDate;
    private bool _expirationCountdown;
    private bool _claimed;
    private string _giftId;
    private ReferralType _referralType;

    public Isset __isset;

    public ActivityLogMessageData()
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

    public System.Collections.Generic.List<string> TitleLocVariable
    {
      get
      {
        return _titleLocVariable;
      }
      set
      {
        __isset.titleLocVariable = true;
        this._titleLocVariable = value;
      }
    }

    public System.Collections.Generic.List<string> MessageTitleLocVariable
    {
      get
      {
        return _messageTitleLocVariable;
      }
      set
      {
        __isset.messageTitleLocVariable = true;
        this._messageTitleLocVariable = value;
      }
    }

    public System.Collections.Generic.List<string> Variables
    {
      get
      {
        return _variables;
      }
      set
      {
        __isset.variables = true;
        this._variables = value;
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

    public ColorData BackgroundSolidColor
    {
      get
      {
        return _backgroundSolidColor;
      }
      set
      {
        __isset.backgroundSolidColor = true;
        this._backgroundSolidColor = value;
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

    public string ExpirationDate
    {
      get
      {
        return _expirationDate;
      }
      set
      {
        __isset.expirationDate = true;
        this._expirationDate = value;
      }
    }

    public bool ExpirationCountdown
    {
      get
      {
        return _expirationCountdown;
      }
      set
      {
        __isset.expirationCountdown = true;
        this._expirationCountdown = value;
      }
    }

    public bool Claimed
    {
      get
      {
        return _claimed;
      }
      set
      {
        __isset.claimed = true;
        this._claimed = value;
      }
    }

    public string GiftId
    {
      get
      {
        return _giftId;
      }
      set
      {
        __isset.giftId = true;
        this._giftId = value;
      }
    }

    public ReferralType ReferralType
    {
      get
      {
        return _referralType;
      }
      set
      {
        __isset.referralType = true;
        this._referralType = value;
      }
    }

    [System.Serializable]
    public struct Isset
    {
      public bool id;
      public bool title;
      public bool message;
      public bool titleLocVariable;
      public bool messageTitleLocVariable;
      public bool variables;
      public bool background;
      public bool backgroundSolidColor;
      public bool picture;
      public bool category;
      public bool size;
      public bool callToAction1;
      public bool callToAction2;
      public bool expirationDate;
      public bool expirationCountdown;
      public bool claimed;
      public bool giftId;
      public bool referralType;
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
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                TitleLocVariable = new System.Collections.Generic.List<string>();
                Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  string _elem2;
                  _elem2 = iprot.ReadString();
                  TitleLocVariable.Add(_elem2);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                MessageTitleLocVariable = new System.Collections.Generic.List<string>();
                Thrift.Protocol.TList _list3 = iprot.ReadListBegin();
                for( int _i4 = 0; _i4 < _list3.Count; ++_i4)
                {
                  string _elem5;
                  _elem5 = iprot.ReadString();
                  MessageTitleLocVariable.Add(_elem5);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                Variables = new System.Collections.Generic.List<string>();
                Thrift.Protocol.TList _list6 = iprot.ReadListBegin();
                for( int _i7 = 0; _i7 < _list6.Count; ++_i7)
                {
                  string _elem8;
                  _elem8 = iprot.ReadString();
                  Variables.Add(_elem8);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.String) {
              Background = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              BackgroundSolidColor = new ColorData();
              BackgroundSolidColor.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == Thrift.Protocol.TType.String) {
              Picture = iprot.ReadString();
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
            if (field.Type == Thrift.Protocol.TType.Struct) {
              CallToAction1 = new CallToActionData();
              CallToAction1.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              CallToAction2 = new CallToActionData();
              CallToAction2.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == Thrift.Protocol.TType.String) {
              ExpirationDate = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              ExpirationCountdown = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              Claimed = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == Thrift.Protocol.TType.String) {
              GiftId = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            if (field.Type == Thrift.Protocol.TType.I32) {
              ReferralType = (ReferralType)iprot.ReadI32();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ActivityLogMessageData");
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
      if (TitleLocVariable != null && (__isset.titleLocVariable || forceIsSet))
      {
        field.Name = "titleLocVariable";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.String, TitleLocVariable.Count));
          foreach (string _iter9 in TitleLocVariable)
          {
            oprot.WriteString(_iter9);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (MessageTitleLocVariable != null && (__isset.messageTitleLocVariable || forceIsSet))
      {
        field.Name = "messageTitleLocVariable";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.String, MessageTitleLocVariable.Count));
          foreach (string _iter10 in MessageTitleLocVariable)
          {
            oprot.WriteString(_iter10);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Variables != null && (__isset.variables || forceIsSet))
      {
        field.Name = "variables";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.String, Variables.Count));
          foreach (string _iter11 in Variables)
          {
            oprot.WriteString(_iter11);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Background != null && (__isset.background || forceIsSet))
      {
        field.Name = "background";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Background);
        oprot.WriteFieldEnd();
      }
      if (BackgroundSolidColor != null && (__isset.backgroundSolidColor || forceIsSet))
      {
        field.Name = "backgroundSolidColor";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        BackgroundSolidColor.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Picture != null && (__isset.picture || forceIsSet))
      {
        field.Name = "picture";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Picture);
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
      if (CallToAction1 != null && (__isset.callToAction1 || forceIsSet))
      {
        field.Name = "callToAction1";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        CallToAction1.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (CallToAction2 != null && (__isset.callToAction2 || forceIsSet))
      {
        field.Name = "callToAction2";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        CallToAction2.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ExpirationDate != null && (__isset.expirationDate || forceIsSet))
      {
        field.Name = "expirationDate";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ExpirationDate);
        oprot.WriteFieldEnd();
      }
      if (__isset.expirationCountdown || forceIsSet)
      {
        field.Name = "expirationCountdown";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(ExpirationCountdown);
        oprot.WriteFieldEnd();
      }
      if (__isset.claimed || forceIsSet)
      {
        field.Name = "claimed";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Claimed);
        oprot.WriteFieldEnd();
      }
      if (GiftId != null && (__isset.giftId || forceIsSet))
      {
        field.Name = "giftId";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 17;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(GiftId);
        oprot.WriteFieldEnd();
      }
      if (__isset.referralType || forceIsSet)
      {
        field.Name = "referralType";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 18;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)ReferralType);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ActivityLogMessageData(");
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
      if (TitleLocVariable != null && __isset.titleLocVariable) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TitleLocVariable: ");
        __sb.Append(TitleLocVariable);
      }
      if (MessageTitleLocVariable != null && __isset.messageTitleLocVariable) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MessageTitleLocVariable: ");
        __sb.Append(MessageTitleLocVariable);
      }
      if (Variables != null && __isset.variables) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Variables: ");
        __sb.Append(Variables);
      }
      if (Background != null && __isset.background) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Background: ");
        __sb.Append(Background);
      }
      if (BackgroundSolidColor != null && __isset.backgroundSolidColor) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BackgroundSolidColor: ");
        __sb.Append(BackgroundSolidColor== null ? "<null>" : BackgroundSolidColor.ToString());
      }
      if (Picture != null && __isset.picture) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Picture: ");
        __sb.Append(Picture);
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
      if (ExpirationDate != null && __isset.expirationDate) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ExpirationDate: ");
        __sb.Append(ExpirationDate);
      }
      if (__isset.expirationCountdown) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ExpirationCountdown: ");
        __sb.Append(ExpirationCountdown);
      }
      if (__isset.claimed) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Claimed: ");
        __sb.Append(Claimed);
      }
      if (GiftId != null && __isset.giftId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GiftId: ");
        __sb.Append(GiftId);
      }
      if (__isset.referralType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ReferralType: ");
        __sb.Append(ReferralType);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

    public object Clone()
    {
      Thrift.Transport.TMemoryBuffer buffer = new Thrift.Transport.TMemoryBuffer();
      Write(new Thrift.Protocol.TBinaryProtocol(buffer));
      ActivityLogMessageData clone = new ActivityLogMessageData();
      clone.Read(new Thrift.Protocol.TBinaryProtocol(new Thrift.Transport.TMemoryBuffer(buffer.GetBuffer())));
      return clone;
    }

  }

}
