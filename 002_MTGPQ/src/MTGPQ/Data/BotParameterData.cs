namespace MTGPQ.Data
{
  [System.Serializable]
  public class BotParameterData : Thrift.Protocol.TBase, IComponent, Thrift.Protocol.TAbstractBase
  {
    private string _id;
    private int _playerMinLevel;
    private int _playerMaxLevel;

    public Isset __isset;

    public BotParameterData()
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

    public int PlayerMinLevel
    {
      get
      {
        return _playerMinLevel;
      }
      set
      {
        __isset.playerMinLevel = true;
        this._playerMinLevel = value;
      }
    }

    public int PlayerMaxLevel
    {
      get
      {
        return _playerMaxLevel;
      }
      set
      {
        __isset.playerMaxLevel = true;
        this._playerMaxLevel = value;
      }
    }

    [System.Serializable]
    public struct Isset
    {
      public bool id;
      public bool playerMinLevel;
      public bool playerMaxLevel;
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
              PlayerMinLevel = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              PlayerMaxLevel = iprot.ReadI32();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("BotParameterData");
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
      if (__isset.playerMinLevel || forceIsSet)
      {
        field.Name = "playerMinLevel";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(PlayerMinLevel);
        oprot.WriteFieldEnd();
      }
      if (__isset.playerMaxLevel || forceIsSet)
      {
        field.Name = "playerMaxLevel";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(PlayerMaxLevel);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("BotParameterData(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (__isset.playerMinLevel) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PlayerMinLevel: ");
        __sb.Append(PlayerMinLevel);
      }
      if (__isset.playerMaxLevel) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PlayerMaxLevel: ");
        __sb.Append(PlayerMaxLevel);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
