namespace MTGPQ.Data
{
  [System.Serializable]
  public class FightingNodeData : Thrift.Protocol.TBase, IComponent, Thrift.Protocol.TAbstractBase
  {
    private string _id;
    private int _maxFightingPoints;
    private int _refillCount;
    private int _refillTime;
    private bool _neverShowTimer;
    private bool _allowChangePlaneswalker;

    public Isset __isset;

    public FightingNodeData()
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

    public int MaxFightingPoints
    {
      get
      {
        return _maxFightingPoints;
      }
      set
      {
        __isset.maxFightingPoints = true;
        this._maxFightingPoints = value;
      }
    }

    public int RefillCount
    {
      get
      {
        return _refillCount;
      }
      set
      {
        __isset.refillCount = true;
        this._refillCount = value;
      }
    }

    public int RefillTime
    {
      get
      {
        return _refillTime;
      }
      set
      {
        __isset.refillTime = true;
        this._refillTime = value;
      }
    }

    public bool NeverShowTimer
    {
      get
      {
        return _neverShowTimer;
      }
      set
      {
        __isset.neverShowTimer = true;
        this._neverShowTimer = value;
      }
    }

    public bool AllowChangePlaneswalker
    {
      get
      {
        return _allowChangePlaneswalker;
      }
      set
      {
        __isset.allowChangePlaneswalker = true;
        this._allowChangePlaneswalker = value;
      }
    }

    [System.Serializable]
    public struct Isset
    {
      public bool id;
      public bool maxFightingPoints;
      public bool refillCount;
      public bool refillTime;
      public bool neverShowTimer;
      public bool allowChangePlaneswalker;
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
              MaxFightingPoints = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              RefillCount = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.I32) {
              RefillTime = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              NeverShowTimer = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              AllowChangePlaneswalker = iprot.ReadBool();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("FightingNodeData");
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
      if (__isset.maxFightingPoints || forceIsSet)
      {
        field.Name = "maxFightingPoints";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(MaxFightingPoints);
        oprot.WriteFieldEnd();
      }
      if (__isset.refillCount || forceIsSet)
      {
        field.Name = "refillCount";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RefillCount);
        oprot.WriteFieldEnd();
      }
      if (__isset.refillTime || forceIsSet)
      {
        field.Name = "refillTime";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RefillTime);
        oprot.WriteFieldEnd();
      }
      if (__isset.neverShowTimer || forceIsSet)
      {
        field.Name = "neverShowTimer";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(NeverShowTimer);
        oprot.WriteFieldEnd();
      }
      if (__isset.allowChangePlaneswalker || forceIsSet)
      {
        field.Name = "allowChangePlaneswalker";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(AllowChangePlaneswalker);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("FightingNodeData(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (__isset.maxFightingPoints) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MaxFightingPoints: ");
        __sb.Append(MaxFightingPoints);
      }
      if (__isset.refillCount) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RefillCount: ");
        __sb.Append(RefillCount);
      }
      if (__isset.refillTime) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RefillTime: ");
        __sb.Append(RefillTime);
      }
      if (__isset.neverShowTimer) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("NeverShowTimer: ");
        __sb.Append(NeverShowTimer);
      }
      if (__isset.allowChangePlaneswalker) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AllowChangePlaneswalker: ");
        __sb.Append(AllowChangePlaneswalker);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
