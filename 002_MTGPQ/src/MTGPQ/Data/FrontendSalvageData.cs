namespace MTGPQ.Data
{
  [System.Serializable]
  public class FrontendSalvageData : Thrift.Protocol.TBase, IComponent, Thrift.Protocol.TAbstractBase
  {
    private string _id;
    private System.Collections.Generic.List<System.Collections.Generic.Dictionary<FormatType, FormatTypeViewData>> _formatViewMapping;

    public Isset __isset;

    public FrontendSalvageData()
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

    public System.Collections.Generic.List<System.Collections.Generic.Dictionary<FormatType, FormatTypeViewData>> FormatViewMapping
    {
      get
      {
        return _formatViewMapping;
      }
      set
      {
        __isset.formatViewMapping = true;
        this._formatViewMapping = value;
      }
    }

    [System.Serializable]
    public struct Isset
    {
      public bool id;
      public bool formatViewMapping;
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
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                FormatViewMapping = new System.Collections.Generic.List<System.Collections.Generic.Dictionary<FormatType, FormatTypeViewData>>();
                Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  System.Collections.Generic.Dictionary<FormatType, FormatTypeViewData> _elem2;
                  {
                    _elem2 = new System.Collections.Generic.Dictionary<FormatType, FormatTypeViewData>();
                    Thrift.Protocol.TMap _map3 = iprot.ReadMapBegin();
                    for( int _i4 = 0; _i4 < _map3.Count; ++_i4)
                    {
                      FormatType _key5;
                      FormatTypeViewData _val6;
                      _key5 = (FormatType)iprot.ReadI32();
                      _val6 = new FormatTypeViewData();
                      _val6.Read(iprot);
                      _elem2[_key5] = _val6;
                    }
                    iprot.ReadMapEnd();
                  }
                  FormatViewMapping.Add(_elem2);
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("FrontendSalvageData");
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
      if (FormatViewMapping != null && (__isset.formatViewMapping || forceIsSet))
      {
        field.Name = "formatViewMapping";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Map, FormatViewMapping.Count));
          foreach (System.Collections.Generic.Dictionary<FormatType, FormatTypeViewData> _iter7 in FormatViewMapping)
          {
            {
              oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I32, Thrift.Protocol.TType.Struct, _iter7.Count));
              foreach (FormatType _iter8 in _iter7.Keys)
              {
                oprot.WriteI32((int)_iter8);
                _iter7[_iter8].Write(oprot);
              }
              oprot.WriteMapEnd();
            }
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("FrontendSalvageData(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (FormatViewMapping != null && __isset.formatViewMapping) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FormatViewMapping: ");
        __sb.Append(FormatViewMapping);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  

    // The formats that can be crafted, for each group of card sets of the salvage schedule
    public System.Collections.Generic.List<System.Collections.Generic.List<FormatType>> AvailableFormats
    {
      get
      {
        return FormatViewMapping.ConvertAll(mapping => new System.Collections.Generic.List<FormatType>(mapping.Keys));
      }
    }

    // The help page of the salvage screen: this version's data carries none
    public string HelpUrl
    {
      get
      {
        return null;
      }
    }
  }

}
