namespace MTGPQ.Data
{
  [System.Serializable]
  public class PlaneData : Thrift.Protocol.TBase, IComponent, Thrift.Protocol.TAbstractBase
  {
    private string _id;
    private string _name;
    private SeriesType _series;
    private bool _hiddenInStoryMode;

    public Isset __isset;

    public PlaneData()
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

    public string Name
    {
      get
      {
        return _name;
      }
      set
      {
        __isset.name = true;
        this._name = value;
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

    public bool HiddenInStoryMode
    {
      get
      {
        return _hiddenInStoryMode;
      }
      set
      {
        __isset.hiddenInStoryMode = true;
        this._hiddenInStoryMode = value;
      }
    }

    [System.Serializable]
    public struct Isset
    {
      public bool id;
      public bool name;
      public bool series;
      public bool hiddenInStoryMode;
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
              Name = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Series = (SeriesType)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              HiddenInStoryMode = iprot.ReadBool();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("PlaneData");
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
      if (Name != null && (__isset.name || forceIsSet))
      {
        field.Name = "name";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Name);
        oprot.WriteFieldEnd();
      }
      if (__isset.series || forceIsSet)
      {
        field.Name = "series";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Series);
        oprot.WriteFieldEnd();
      }
      if (__isset.hiddenInStoryMode || forceIsSet)
      {
        field.Name = "hiddenInStoryMode";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(HiddenInStoryMode);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("PlaneData(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (Name != null && __isset.name) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Name: ");
        __sb.Append(Name);
      }
      if (__isset.series) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Series: ");
        __sb.Append(Series);
      }
      if (__isset.hiddenInStoryMode) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("HiddenInStoryMode: ");
        __sb.Append(HiddenInStoryMode);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
