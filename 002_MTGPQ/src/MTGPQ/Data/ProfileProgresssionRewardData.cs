namespace MTGPQ.Data
{
  [System.Serializable]
  public class ProfileProgresssionRewardData : Thrift.Protocol.TBase, IComponent, Thrift.Protocol.TAbstractBase
  {
    private string _id;
    private ProfileProgresssionType _progressionType;
    private string _descriptionKey;
    private System.Collections.Generic.List<ObjectiveCondition> _conditions;

    public Isset __isset;

    public ProfileProgresssionRewardData()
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

    public ProfileProgresssionType ProgressionType
    {
      get
      {
        return _progressionType;
      }
      set
      {
        __isset.progressionType = true;
        this._progressionType = value;
      }
    }

    public string DescriptionKey
    {
      get
      {
        return _descriptionKey;
      }
      set
      {
        __isset.descriptionKey = true;
        this._descriptionKey = value;
      }
    }

    public System.Collections.Generic.List<ObjectiveCondition> Conditions
    {
      get
      {
        return _conditions;
      }
      set
      {
        __isset.conditions = true;
        this._conditions = value;
      }
    }

    [System.Serializable]
    public struct Isset
    {
      public bool id;
      public bool progressionType;
      public bool descriptionKey;
      public bool conditions;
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
              ProgressionType = (ProfileProgresssionType)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.String) {
              DescriptionKey = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                Conditions = new System.Collections.Generic.List<ObjectiveCondition>();
                Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  ObjectiveCondition _elem2;
                  _elem2 = new ObjectiveCondition();
                  _elem2.Read(iprot);
                  Conditions.Add(_elem2);
                }
                iprot.ReadListEnd();
              }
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ProfileProgresssionRewardData");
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
      if (__isset.progressionType || forceIsSet)
      {
        field.Name = "progressionType";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)ProgressionType);
        oprot.WriteFieldEnd();
      }
      if (DescriptionKey != null && (__isset.descriptionKey || forceIsSet))
      {
        field.Name = "descriptionKey";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(DescriptionKey);
        oprot.WriteFieldEnd();
      }
      if (Conditions != null && (__isset.conditions || forceIsSet))
      {
        field.Name = "conditions";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Conditions.Count));
          foreach (ObjectiveCondition _iter3 in Conditions)
          {
            _iter3.Write(oprot, false);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ProfileProgresssionRewardData(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (__isset.progressionType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ProgressionType: ");
        __sb.Append(ProgressionType);
      }
      if (DescriptionKey != null && __isset.descriptionKey) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DescriptionKey: ");
        __sb.Append(DescriptionKey);
      }
      if (Conditions != null && __isset.conditions) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Conditions: ");
        __sb.Append(Conditions);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
