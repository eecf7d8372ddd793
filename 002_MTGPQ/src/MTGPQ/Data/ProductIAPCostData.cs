namespace MTGPQ.Data
{
  [System.Serializable]
  public class ProductIAPCostData : Thrift.Protocol.TBase, IComponent, Thrift.Protocol.TAbstractBase
  {
    private string _id;
    private string _sku;
    private double _revenue;

    public Isset __isset;

    public ProductIAPCostData()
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

    public string Sku
    {
      get
      {
        return _sku;
      }
      set
      {
        __isset.sku = true;
        this._sku = value;
      }
    }

    public double Revenue
    {
      get
      {
        return _revenue;
      }
      set
      {
        __isset.revenue = true;
        this._revenue = value;
      }
    }

    [System.Serializable]
    public struct Isset
    {
      public bool id;
      public bool sku;
      public bool revenue;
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
              Sku = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Double) {
              Revenue = iprot.ReadDouble();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ProductIAPCostData");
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
      if (Sku != null && (__isset.sku || forceIsSet))
      {
        field.Name = "sku";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Sku);
        oprot.WriteFieldEnd();
      }
      if (__isset.revenue || forceIsSet)
      {
        field.Name = "revenue";
        field.Type = Thrift.Protocol.TType.Double;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(Revenue);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ProductIAPCostData(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (Sku != null && __isset.sku) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Sku: ");
        __sb.Append(Sku);
      }
      if (__isset.revenue) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Revenue: ");
        __sb.Append(Revenue);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
