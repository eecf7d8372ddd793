namespace MTGPQ.Data
{
  [System.Serializable]
  public class PlaneswalkerAbilityData : Thrift.Protocol.TBase, IComponent, Thrift.Protocol.TAbstractBase
  {
    private string _id;
    private string _titleKey;
    private string _descriptionKey;
    private int _cost;
    private System.Collections.Generic.List<string> _localizationVariables;

    public Isset __isset;

    public PlaneswalkerAbilityData()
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

    public string TitleKey
    {
      get
      {
        return _titleKey;
      }
      set
      {
        __isset.titleKey = true;
        this._titleKey = value;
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

    public int Cost
    {
      get
      {
        return _cost;
      }
      set
      {
        __isset.cost = true;
        this._cost = value;
      }
    }

    public System.Collections.Generic.List<string> LocalizationVariables
    {
      get
      {
        return _localizationVariables;
      }
      set
      {
        __isset.localizationVariables = true;
        this._localizationVariables = value;
      }
    }

    [System.Serializable]
    public struct Isset
    {
      public bool id;
      public bool titleKey;
      public bool descriptionKey;
      public bool cost;
      public bool localizationVariables;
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
              TitleKey = iprot.ReadString();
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
            if (field.Type == Thrift.Protocol.TType.I32) {
              Cost = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                LocalizationVariables = new System.Collections.Generic.List<string>();
                Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  string _elem2;
                  _elem2 = iprot.ReadString();
                  LocalizationVariables.Add(_elem2);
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("PlaneswalkerAbilityData");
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
      if (TitleKey != null && (__isset.titleKey || forceIsSet))
      {
        field.Name = "titleKey";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(TitleKey);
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
      if (__isset.cost || forceIsSet)
      {
        field.Name = "cost";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Cost);
        oprot.WriteFieldEnd();
      }
      if (LocalizationVariables != null && (__isset.localizationVariables || forceIsSet))
      {
        field.Name = "localizationVariables";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.String, LocalizationVariables.Count));
          foreach (string _iter3 in LocalizationVariables)
          {
            oprot.WriteString(_iter3);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("PlaneswalkerAbilityData(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (TitleKey != null && __isset.titleKey) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TitleKey: ");
        __sb.Append(TitleKey);
      }
      if (DescriptionKey != null && __isset.descriptionKey) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DescriptionKey: ");
        __sb.Append(DescriptionKey);
      }
      if (__isset.cost) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Cost: ");
        __sb.Append(Cost);
      }
      if (LocalizationVariables != null && __isset.localizationVariables) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LocalizationVariables: ");
        __sb.Append(LocalizationVariables);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
