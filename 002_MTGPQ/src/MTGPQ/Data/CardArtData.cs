namespace MTGPQ.Data
{
  [System.Serializable]
  public class CardArtData : Thrift.Protocol.TBase, IComponent, System.ICloneable, Thrift.Protocol.TAbstractBase
  {
    private string _id;
    private string _artId;
    private TextureSizeType _textureSizeRefType;
    private RectData _slimRect;
    private RectData _handFullRect;
    private RectData _fullscreenRect;
    private string _promotionalImageUrl;

    public Isset __isset;

    public CardArtData()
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

    public string ArtId
    {
      get
      {
        return _artId;
      }
      set
      {
        __isset.artId = true;
        this._artId = value;
      }
    }

    public TextureSizeType TextureSizeRefType
    {
      get
      {
        return _textureSizeRefType;
      }
      set
      {
        __isset.textureSizeRefType = true;
        this._textureSizeRefType = value;
      }
    }

    public RectData SlimRect
    {
      get
      {
        return _slimRect;
      }
      set
      {
        __isset.slimRect = true;
        this._slimRect = value;
      }
    }

    public RectData HandFullRect
    {
      get
      {
        return _handFullRect;
      }
      set
      {
        __isset.handFullRect = true;
        this._handFullRect = value;
      }
    }

    public RectData FullscreenRect
    {
      get
      {
        return _fullscreenRect;
      }
      set
      {
        __isset.fullscreenRect = true;
        this._fullscreenRect = value;
      }
    }

    public string PromotionalImageUrl
    {
      get
      {
        return _promotionalImageUrl;
      }
      set
      {
        __isset.promotionalImageUrl = true;
        this._promotionalImageUrl = value;
      }
    }

    [System.Serializable]
    public struct Isset
    {
      public bool id;
      public bool artId;
      public bool textureSizeRefType;
      public bool slimRect;
      public bool handFullRect;
      public bool fullscreenRect;
      public bool promotionalImageUrl;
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
              ArtId = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              TextureSizeRefType = (TextureSizeType)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              SlimRect = new RectData();
              SlimRect.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              HandFullRect = new RectData();
              HandFullRect.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              FullscreenRect = new RectData();
              FullscreenRect.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.String) {
              PromotionalImageUrl = iprot.ReadString();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("CardArtData");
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
      if (ArtId != null && (__isset.artId || forceIsSet))
      {
        field.Name = "artId";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ArtId);
        oprot.WriteFieldEnd();
      }
      if (__isset.textureSizeRefType || forceIsSet)
      {
        field.Name = "textureSizeRefType";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)TextureSizeRefType);
        oprot.WriteFieldEnd();
      }
      if (SlimRect != null && (__isset.slimRect || forceIsSet))
      {
        field.Name = "slimRect";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        SlimRect.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (HandFullRect != null && (__isset.handFullRect || forceIsSet))
      {
        field.Name = "handFullRect";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        HandFullRect.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (FullscreenRect != null && (__isset.fullscreenRect || forceIsSet))
      {
        field.Name = "fullscreenRect";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        FullscreenRect.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (PromotionalImageUrl != null && (__isset.promotionalImageUrl || forceIsSet))
      {
        field.Name = "promotionalImageUrl";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(PromotionalImageUrl);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("CardArtData(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (ArtId != null && __isset.artId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ArtId: ");
        __sb.Append(ArtId);
      }
      if (__isset.textureSizeRefType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TextureSizeRefType: ");
        __sb.Append(TextureSizeRefType);
      }
      if (SlimRect != null && __isset.slimRect) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SlimRect: ");
        __sb.Append(SlimRect== null ? "<null>" : SlimRect.ToString());
      }
      if (HandFullRect != null && __isset.handFullRect) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("HandFullRect: ");
        __sb.Append(HandFullRect== null ? "<null>" : HandFullRect.ToString());
      }
      if (FullscreenRect != null && __isset.fullscreenRect) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FullscreenRect: ");
        __sb.Append(FullscreenRect== null ? "<null>" : FullscreenRect.ToString());
      }
      if (PromotionalImageUrl != null && __isset.promotionalImageUrl) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PromotionalImageUrl: ");
        __sb.Append(PromotionalImageUrl);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

    public object Clone()
    {
      Thrift.Transport.TMemoryBuffer buffer = new Thrift.Transport.TMemoryBuffer();
      Write(new Thrift.Protocol.TBinaryProtocol(buffer));
      CardArtData clone = new CardArtData();
      clone.Read(new Thrift.Protocol.TBinaryProtocol(new Thrift.Transport.TMemoryBuffer(buffer.GetBuffer())));
      return clone;
    }

    // The planeswalker's part of the art shown on the story map; the game data files here carry none (the whole art)
    public RectData PlaneswalkerStoryRect { get; set; }

  }

}
