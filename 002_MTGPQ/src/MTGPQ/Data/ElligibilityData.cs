namespace MTGPQ.Data
{
  [System.Serializable]
  public class ElligibilityData : Thrift.Protocol.TBase, IComponent, Thrift.Protocol.TAbstractBase
  {
    private string _id;
    private ManaColorFilterData _color;
    private System.Collections.Generic.List<string> _includeThemedDecks;
    private string _mandatoryPlaneswalker;

    public Isset __isset;

    public ElligibilityData()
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

    public ManaColorFilterData Color
    {
      get
      {
        return _color;
      }
      set
      {
        __isset.color = true;
        this._color = value;
      }
    }

    public System.Collections.Generic.List<string> IncludeThemedDecks
    {
      get
      {
        return _includeThemedDecks;
      }
      set
      {
        __isset.includeThemedDecks = true;
        this._includeThemedDecks = value;
      }
    }

    public string MandatoryPlaneswalker
    {
      get
      {
        return _mandatoryPlaneswalker;
      }
      set
      {
        __isset.mandatoryPlaneswalker = true;
        this._mandatoryPlaneswalker = value;
      }
    }

    [System.Serializable]
    public struct Isset
    {
      public bool id;
      public bool color;
      public bool includeThemedDecks;
      public bool mandatoryPlaneswalker;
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
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Color = new ManaColorFilterData();
              Color.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                IncludeThemedDecks = new System.Collections.Generic.List<string>();
                Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  string _elem2;
                  _elem2 = iprot.ReadString();
                  IncludeThemedDecks.Add(_elem2);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.String) {
              MandatoryPlaneswalker = iprot.ReadString();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ElligibilityData");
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
      if (Color != null && (__isset.color || forceIsSet))
      {
        field.Name = "color";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Color.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (IncludeThemedDecks != null && (__isset.includeThemedDecks || forceIsSet))
      {
        field.Name = "includeThemedDecks";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.String, IncludeThemedDecks.Count));
          foreach (string _iter3 in IncludeThemedDecks)
          {
            oprot.WriteString(_iter3);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (MandatoryPlaneswalker != null && (__isset.mandatoryPlaneswalker || forceIsSet))
      {
        field.Name = "mandatoryPlaneswalker";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(MandatoryPlaneswalker);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ElligibilityData(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (Color != null && __isset.color) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Color: ");
        __sb.Append(Color== null ? "<null>" : Color.ToString());
      }
      if (IncludeThemedDecks != null && __isset.includeThemedDecks) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("IncludeThemedDecks: ");
        __sb.Append(IncludeThemedDecks);
      }
      if (MandatoryPlaneswalker != null && __isset.mandatoryPlaneswalker) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MandatoryPlaneswalker: ");
        __sb.Append(MandatoryPlaneswalker);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
