namespace MTGPQ.Data
{
  [System.Serializable]
  public class SeriesData : Thrift.Protocol.TBase, IComponent, Thrift.Protocol.TAbstractBase
  {
    private string _id;
    private SeriesType _serieType;
    private string _titleLocKey;
    private string _background;

    public Isset __isset;

    public SeriesData()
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

    public SeriesType SerieType
    {
      get
      {
        return _serieType;
      }
      set
      {
        __isset.serieType = true;
        this._serieType = value;
      }
    }

    public string TitleLocKey
    {
      get
      {
        return _titleLocKey;
      }
      set
      {
        __isset.titleLocKey = true;
        this._titleLocKey = value;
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

    [System.Serializable]
    public struct Isset
    {
      public bool id;
      public bool serieType;
      public bool titleLocKey;
      public bool background;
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
              SerieType = (SeriesType)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.String) {
              TitleLocKey = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.String) {
              Background = iprot.ReadString();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SeriesData");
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
      if (__isset.serieType || forceIsSet)
      {
        field.Name = "serieType";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)SerieType);
        oprot.WriteFieldEnd();
      }
      if (TitleLocKey != null && (__isset.titleLocKey || forceIsSet))
      {
        field.Name = "titleLocKey";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(TitleLocKey);
        oprot.WriteFieldEnd();
      }
      if (Background != null && (__isset.background || forceIsSet))
      {
        field.Name = "background";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Background);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("SeriesData(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (__isset.serieType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SerieType: ");
        __sb.Append(SerieType);
      }
      if (TitleLocKey != null && __isset.titleLocKey) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TitleLocKey: ");
        __sb.Append(TitleLocKey);
      }
      if (Background != null && __isset.background) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Background: ");
        __sb.Append(Background);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
