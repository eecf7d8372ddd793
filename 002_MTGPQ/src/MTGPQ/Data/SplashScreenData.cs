namespace MTGPQ.Data
{
  [System.Serializable]
  public class SplashScreenData : Thrift.Protocol.TBase, IComponent, Thrift.Protocol.TAbstractBase
  {
    private string _id;
    private string _assetId;
    private RectData _rectData;

    public Isset __isset;

    public SplashScreenData()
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

    public string AssetId
    {
      get
      {
        return _assetId;
      }
      set
      {
        __isset.assetId = true;
        this._assetId = value;
      }
    }

    public RectData RectData
    {
      get
      {
        return _rectData;
      }
      set
      {
        __isset.rectData = true;
        this._rectData = value;
      }
    }

    [System.Serializable]
    public struct Isset
    {
      public bool id;
      public bool assetId;
      public bool rectData;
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
              AssetId = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              RectData = new RectData();
              RectData.Read(iprot);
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SplashScreenData");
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
      if (AssetId != null && (__isset.assetId || forceIsSet))
      {
        field.Name = "assetId";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(AssetId);
        oprot.WriteFieldEnd();
      }
      if (RectData != null && (__isset.rectData || forceIsSet))
      {
        field.Name = "rectData";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        RectData.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("SplashScreenData(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (AssetId != null && __isset.assetId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AssetId: ");
        __sb.Append(AssetId);
      }
      if (RectData != null && __isset.rectData) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RectData: ");
        __sb.Append(RectData== null ? "<null>" : RectData.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
