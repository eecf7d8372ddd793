namespace MTGPQ.Data
{
  [System.Serializable]
  public class VipTierData : Thrift.Protocol.TBase, IComponent, Thrift.Protocol.TAbstractBase
  {
    private string _id;
    private int _tier;
    private System.Collections.Generic.List<VIPType> _eligibleTypes;
    private string _instantRewardId;
    private System.Collections.Generic.List<VipPermissionData> _permissions;

    public Isset __isset;

    public VipTierData()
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

    public int Tier
    {
      get
      {
        return _tier;
      }
      set
      {
        __isset.tier = true;
        this._tier = value;
      }
    }

    public System.Collections.Generic.List<VIPType> EligibleTypes
    {
      get
      {
        return _eligibleTypes;
      }
      set
      {
        __isset.eligibleTypes = true;
        this._eligibleTypes = value;
      }
    }

    public string InstantRewardId
    {
      get
      {
        return _instantRewardId;
      }
      set
      {
        __isset.instantRewardId = true;
        this._instantRewardId = value;
      }
    }

    public System.Collections.Generic.List<VipPermissionData> Permissions
    {
      get
      {
        return _permissions;
      }
      set
      {
        __isset.permissions = true;
        this._permissions = value;
      }
    }

    [System.Serializable]
    public struct Isset
    {
      public bool id;
      public bool tier;
      public bool eligibleTypes;
      public bool instantRewardId;
      public bool permissions;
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
              Tier = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                EligibleTypes = new System.Collections.Generic.List<VIPType>();
                Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  VIPType _elem2 = default(VIPType);
                  _elem2 = (VIPType)iprot.ReadI32();
                  EligibleTypes.Add(_elem2);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.String) {
              InstantRewardId = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                Permissions = new System.Collections.Generic.List<VipPermissionData>();
                Thrift.Protocol.TList _list3 = iprot.ReadListBegin();
                for( int _i4 = 0; _i4 < _list3.Count; ++_i4)
                {
                  VipPermissionData _elem5;
                  _elem5 = new VipPermissionData();
                  _elem5.Read(iprot);
                  Permissions.Add(_elem5);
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("VipTierData");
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
      if (__isset.tier || forceIsSet)
      {
        field.Name = "tier";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Tier);
        oprot.WriteFieldEnd();
      }
      if (EligibleTypes != null && (__isset.eligibleTypes || forceIsSet))
      {
        field.Name = "eligibleTypes";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.I32, EligibleTypes.Count));
          foreach (VIPType _iter6 in EligibleTypes)
          {
            oprot.WriteI32((int)_iter6);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (InstantRewardId != null && (__isset.instantRewardId || forceIsSet))
      {
        field.Name = "instantRewardId";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(InstantRewardId);
        oprot.WriteFieldEnd();
      }
      if (Permissions != null && (__isset.permissions || forceIsSet))
      {
        field.Name = "permissions";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Permissions.Count));
          foreach (VipPermissionData _iter7 in Permissions)
          {
            _iter7.Write(oprot, false);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("VipTierData(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (__isset.tier) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Tier: ");
        __sb.Append(Tier);
      }
      if (EligibleTypes != null && __isset.eligibleTypes) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EligibleTypes: ");
        __sb.Append(EligibleTypes);
      }
      if (InstantRewardId != null && __isset.instantRewardId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("InstantRewardId: ");
        __sb.Append(InstantRewardId);
      }
      if (Permissions != null && __isset.permissions) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Permissions: ");
        __sb.Append(Permissions);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
