namespace MTGPQ.Data
{
  [System.Serializable]
  public class EnumListData : Thrift.Protocol.TBase, IComponent, Thrift.Protocol.TAbstractBase
  {
    private string _id;
    private EnumType _enumType;
    private System.Collections.Generic.List<int> _values;

    public Isset __isset;

    public EnumListData()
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

    public EnumType EnumType
    {
      get
      {
        return _enumType;
      }
      set
      {
        __isset.enumType = true;
        this._enumType = value;
      }
    }

    public System.Collections.Generic.List<int> Values
    {
      get
      {
        return _values;
      }
      set
      {
        __isset.values = true;
        this._values = value;
      }
    }

    [System.Serializable]
    public struct Isset
    {
      public bool id;
      public bool enumType;
      public bool values;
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
              EnumType = (EnumType)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                Values = new System.Collections.Generic.List<int>();
                Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  int _elem2;
                  _elem2 = iprot.ReadI32();
                  Values.Add(_elem2);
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("EnumListData");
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
      if (__isset.enumType || forceIsSet)
      {
        field.Name = "enumType";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)EnumType);
        oprot.WriteFieldEnd();
      }
      if (Values != null && (__isset.values || forceIsSet))
      {
        field.Name = "values";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.I32, Values.Count));
          foreach (int _iter3 in Values)
          {
            oprot.WriteI32(_iter3);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("EnumListData(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (__isset.enumType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EnumType: ");
        __sb.Append(EnumType);
      }
      if (Values != null && __isset.values) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Values: ");
        __sb.Append(Values);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
