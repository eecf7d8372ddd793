namespace MTGPQ.Data
{
  [System.Serializable]
  public class TeamDisplayData : Thrift.Protocol.TBase, IComponent, Thrift.Protocol.TAbstractBase
  {
    private string _id;
    private int _teamNumber;
    private ColorData _teamColor;
    private string _nameLocalizationKey;
    private string _rewardBundleName;
    private string _rewardArtId;
    private string _resultBundleName;
    private string _resultArtId;

    public Isset __isset;

    public TeamDisplayData()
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

    public int TeamNumber
    {
      get
      {
        return _teamNumber;
      }
      set
      {
        __isset.teamNumber = true;
        this._teamNumber = value;
      }
    }

    public ColorData TeamColor
    {
      get
      {
        return _teamColor;
      }
      set
      {
        __isset.teamColor = true;
        this._teamColor = value;
      }
    }

    public string NameLocalizationKey
    {
      get
      {
        return _nameLocalizationKey;
      }
      set
      {
        __isset.nameLocalizationKey = true;
        this._nameLocalizationKey = value;
      }
    }

    public string RewardBundleName
    {
      get
      {
        return _rewardBundleName;
      }
      set
      {
        __isset.rewardBundleName = true;
        this._rewardBundleName = value;
      }
    }

    public string RewardArtId
    {
      get
      {
        return _rewardArtId;
      }
      set
      {
        __isset.rewardArtId = true;
        this._rewardArtId = value;
      }
    }

    public string ResultBundleName
    {
      get
      {
        return _resultBundleName;
      }
      set
      {
        __isset.resultBundleName = true;
        this._resultBundleName = value;
      }
    }

    public string ResultArtId
    {
      get
      {
        return _resultArtId;
      }
      set
      {
        __isset.resultArtId = true;
        this._resultArtId = value;
      }
    }

    [System.Serializable]
    public struct Isset
    {
      public bool id;
      public bool teamNumber;
      public bool teamColor;
      public bool nameLocalizationKey;
      public bool rewardBundleName;
      public bool rewardArtId;
      public bool resultBundleName;
      public bool resultArtId;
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
              TeamNumber = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              TeamColor = new ColorData();
              TeamColor.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.String) {
              NameLocalizationKey = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.String) {
              RewardBundleName = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.String) {
              RewardArtId = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.String) {
              ResultBundleName = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == Thrift.Protocol.TType.String) {
              ResultArtId = iprot.ReadString();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("TeamDisplayData");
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
      if (__isset.teamNumber || forceIsSet)
      {
        field.Name = "teamNumber";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TeamNumber);
        oprot.WriteFieldEnd();
      }
      if (TeamColor != null && (__isset.teamColor || forceIsSet))
      {
        field.Name = "teamColor";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        TeamColor.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (NameLocalizationKey != null && (__isset.nameLocalizationKey || forceIsSet))
      {
        field.Name = "nameLocalizationKey";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(NameLocalizationKey);
        oprot.WriteFieldEnd();
      }
      if (RewardBundleName != null && (__isset.rewardBundleName || forceIsSet))
      {
        field.Name = "rewardBundleName";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(RewardBundleName);
        oprot.WriteFieldEnd();
      }
      if (RewardArtId != null && (__isset.rewardArtId || forceIsSet))
      {
        field.Name = "rewardArtId";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(RewardArtId);
        oprot.WriteFieldEnd();
      }
      if (ResultBundleName != null && (__isset.resultBundleName || forceIsSet))
      {
        field.Name = "resultBundleName";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ResultBundleName);
        oprot.WriteFieldEnd();
      }
      if (ResultArtId != null && (__isset.resultArtId || forceIsSet))
      {
        field.Name = "resultArtId";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ResultArtId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("TeamDisplayData(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (__isset.teamNumber) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TeamNumber: ");
        __sb.Append(TeamNumber);
      }
      if (TeamColor != null && __isset.teamColor) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TeamColor: ");
        __sb.Append(TeamColor== null ? "<null>" : TeamColor.ToString());
      }
      if (NameLocalizationKey != null && __isset.nameLocalizationKey) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("NameLocalizationKey: ");
        __sb.Append(NameLocalizationKey);
      }
      if (RewardBundleName != null && __isset.rewardBundleName) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RewardBundleName: ");
        __sb.Append(RewardBundleName);
      }
      if (RewardArtId != null && __isset.rewardArtId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RewardArtId: ");
        __sb.Append(RewardArtId);
      }
      if (ResultBundleName != null && __isset.resultBundleName) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ResultBundleName: ");
        __sb.Append(ResultBundleName);
      }
      if (ResultArtId != null && __isset.resultArtId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ResultArtId: ");
        __sb.Append(ResultArtId);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
