namespace MTGPQ.Data
{
  [System.Serializable]
  public class ManaData : Thrift.Protocol.TBase, IComponent, System.ICloneable, Thrift.Protocol.TAbstractBase
  {
    private string _id;
    private int _colorless;
    private int _white;
    private int _blue;
    private int _black;
    private int _red;
    private int _green;
    private int _storedMana;
    private int _awaken;
    private int _storedSpectacle;

    public Isset __isset;

    public ManaData()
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

    public int Colorless
    {
      get
      {
        return _colorless;
      }
      set
      {
        __isset.colorless = true;
        this._colorless = value;
      }
    }

    public int White
    {
      get
      {
        return _white;
      }
      set
      {
        __isset.white = true;
        this._white = value;
      }
    }

    public int Blue
    {
      get
      {
        return _blue;
      }
      set
      {
        __isset.blue = true;
        this._blue = value;
      }
    }

    public int Black
    {
      get
      {
        return _black;
      }
      set
      {
        __isset.black = true;
        this._black = value;
      }
    }

    public int Red
    {
      get
      {
        return _red;
      }
      set
      {
        __isset.red = true;
        this._red = value;
      }
    }

    public int Green
    {
      get
      {
        return _green;
      }
      set
      {
        __isset.green = true;
        this._green = value;
      }
    }

    public int StoredMana
    {
      get
      {
        return _storedMana;
      }
      set
      {
        __isset.storedMana = true;
        this._storedMana = value;
      }
    }

    public int Awaken
    {
      get
      {
        return _awaken;
      }
      set
      {
        __isset.awaken = true;
        this._awaken = value;
      }
    }

    public int StoredSpectacle
    {
      get
      {
        return _storedSpectacle;
      }
      set
      {
        __isset.storedSpectacle = true;
        this._storedSpectacle = value;
      }
    }

    [System.Serializable]
    public struct Isset
    {
      public bool id;
      public bool colorless;
      public bool white;
      public bool blue;
      public bool black;
      public bool red;
      public bool green;
      public bool storedMana;
      public bool awaken;
      public bool storedSpectacle;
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
              Colorless = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              White = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Blue = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Black = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Red = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Green = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == Thrift.Protocol.TType.I32) {
              StoredMana = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Awaken = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == Thrift.Protocol.TType.I32) {
              StoredSpectacle = iprot.ReadI32();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ManaData");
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
      if (__isset.colorless || forceIsSet)
      {
        field.Name = "colorless";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Colorless);
        oprot.WriteFieldEnd();
      }
      if (__isset.white || forceIsSet)
      {
        field.Name = "white";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(White);
        oprot.WriteFieldEnd();
      }
      if (__isset.blue || forceIsSet)
      {
        field.Name = "blue";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Blue);
        oprot.WriteFieldEnd();
      }
      if (__isset.black || forceIsSet)
      {
        field.Name = "black";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Black);
        oprot.WriteFieldEnd();
      }
      if (__isset.red || forceIsSet)
      {
        field.Name = "red";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Red);
        oprot.WriteFieldEnd();
      }
      if (__isset.green || forceIsSet)
      {
        field.Name = "green";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Green);
        oprot.WriteFieldEnd();
      }
      if (__isset.storedMana || forceIsSet)
      {
        field.Name = "storedMana";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(StoredMana);
        oprot.WriteFieldEnd();
      }
      if (__isset.awaken || forceIsSet)
      {
        field.Name = "awaken";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Awaken);
        oprot.WriteFieldEnd();
      }
      if (__isset.storedSpectacle || forceIsSet)
      {
        field.Name = "storedSpectacle";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(StoredSpectacle);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ManaData(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (__isset.colorless) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Colorless: ");
        __sb.Append(Colorless);
      }
      if (__isset.white) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("White: ");
        __sb.Append(White);
      }
      if (__isset.blue) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Blue: ");
        __sb.Append(Blue);
      }
      if (__isset.black) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Black: ");
        __sb.Append(Black);
      }
      if (__isset.red) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Red: ");
        __sb.Append(Red);
      }
      if (__isset.green) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Green: ");
        __sb.Append(Green);
      }
      if (__isset.storedMana) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("StoredMana: ");
        __sb.Append(StoredMana);
      }
      if (__isset.awaken) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Awaken: ");
        __sb.Append(Awaken);
      }
      if (__isset.storedSpectacle) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("StoredSpectacle: ");
        __sb.Append(StoredSpectacle);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

    public object Clone()
    {
      Thrift.Transport.TMemoryBuffer buffer = new Thrift.Transport.TMemoryBuffer();
      Write(new Thrift.Protocol.TBinaryProtocol(buffer));
      ManaData clone = new ManaData();
      clone.Read(new Thrift.Protocol.TBinaryProtocol(new Thrift.Transport.TMemoryBuffer(buffer.GetBuffer())));
      return clone;
    }

    public int GetConvertedCastingCost()
    {
      return Colorless + White + Blue + Black + Red + Green;
    }

  }

}
