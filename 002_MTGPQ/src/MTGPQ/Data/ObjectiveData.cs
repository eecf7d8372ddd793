namespace MTGPQ.Data
{
  [System.Serializable]
  public class ObjectiveData : Thrift.Protocol.TBase, IComponent, Thrift.Protocol.TAbstractBase
  {
    private string _id;
    private string _title;
    private string _description;
    private string _image;
    private System.Collections.Generic.List<ObjectiveCondition> _conditions;
    private string _rewardRef;
    private string _repeatableRewardRef;

    public Isset __isset;

    public ObjectiveData()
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

    public string Description
    {
      get
      {
        return _description;
      }
      set
      {
        __isset.description = true;
        this._description = value;
      }
    }

    public string Image
    {
      get
      {
        return _image;
      }
      set
      {
        __isset.image = true;
        this._image = value;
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

    public string RewardRef
    {
      get
      {
        return _rewardRef;
      }
      set
      {
        __isset.rewardRef = true;
        this._rewardRef = value;
      }
    }

    public string RepeatableRewardRef
    {
      get
      {
        return _repeatableRewardRef;
      }
      set
      {
        __isset.repeatableRewardRef = true;
        this._repeatableRewardRef = value;
      }
    }

    [System.Serializable]
    public struct Isset
    {
      public bool id;
      public bool title;
      public bool description;
      public bool image;
      public bool conditions;
      public bool rewardRef;
      public bool repeatableRewardRef;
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
              Description = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.String) {
              Image = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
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
          case 6:
            if (field.Type == Thrift.Protocol.TType.String) {
              RewardRef = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.String) {
              RepeatableRewardRef = iprot.ReadString();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ObjectiveData");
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
      if (Description != null && (__isset.description || forceIsSet))
      {
        field.Name = "description";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Description);
        oprot.WriteFieldEnd();
      }
      if (Image != null && (__isset.image || forceIsSet))
      {
        field.Name = "image";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Image);
        oprot.WriteFieldEnd();
      }
      if (Conditions != null && (__isset.conditions || forceIsSet))
      {
        field.Name = "conditions";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 5;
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
      if (RewardRef != null && (__isset.rewardRef || forceIsSet))
      {
        field.Name = "rewardRef";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(RewardRef);
        oprot.WriteFieldEnd();
      }
      if (RepeatableRewardRef != null && (__isset.repeatableRewardRef || forceIsSet))
      {
        field.Name = "repeatableRewardRef";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(RepeatableRewardRef);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ObjectiveData(");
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
      if (Description != null && __isset.description) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Description: ");
        __sb.Append(Description);
      }
      if (Image != null && __isset.image) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Image: ");
        __sb.Append(Image);
      }
      if (Conditions != null && __isset.conditions) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Conditions: ");
        __sb.Append(Conditions);
      }
      if (RewardRef != null && __isset.rewardRef) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RewardRef: ");
        __sb.Append(RewardRef);
      }
      if (RepeatableRewardRef != null && __isset.repeatableRewardRef) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RepeatableRewardRef: ");
        __sb.Append(RepeatableRewardRef);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
