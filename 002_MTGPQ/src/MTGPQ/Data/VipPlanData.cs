/*
 * VipPlanData holds one VIP plan record with eleven optional fields and moves it to and from a
 * Thrift protocol stream. Each property setter raises the matching flag in __isset, and Read
 * assigns every decoded field through those setters, so an object that has been read records which
 * fields arrived. Write sends a field only when its flag is set or forceIsSet is true, and string
 * and list fields also only when non-null. ToString follows the same flags but has no force
 * option. The field IDs 1 to 11 in Read and Write must stay paired with the same types for a round
 * trip to keep data.
 */
namespace MTGPQ.Data
{
  [System.Serializable]
  public class VipPlanData : Thrift.Protocol.TBase, IComponent, Thrift.Protocol.TAbstractBase
  {
    /// <summary>
    /// Unset fields keep their defaults: 0 for the ints and the enum, and null for the strings and
    /// lists. A caller must check __isset to tell an explicit 0 from a field that was never given.
    /// </summary>
    private string _id;
    private string _localizedName;
    /// <summary>
    /// Read fills this with a plain cast from the wire integer, so any int received is stored even
    /// if it matches no named VIPType member.
    /// </summary>
    private VIPType _type;
    private int _duration;
    private int _renewInterval;
    private int _expirationWarning;
    private string _instantRewardId;
    /// <summary>
    /// The setters store the list reference they are given, so later changes a caller makes to that
    /// list also change this object and what Write sends.
    /// </summary>
    private System.Collections.Generic.List<string> _repeatedRewardsId;
    private System.Collections.Generic.List<VipPermissionData> _permissions;
    private int _expiredWaitRenew;
    private int _repeatedRewardInterval;

    /// <summary>
    /// This is a public struct field, not a property, so a caller can clear a flag directly, for
    /// example __isset.duration = false. That hides the field from Write and ToString while the
    /// stored value stays in place. No code in this class ever clears a flag.
    /// </summary>
    public Isset __isset;

    /// <summary>
    /// All flags start false, so a fresh object passed to Write with forceIsSet false produces an
    /// empty struct: just the begin marker, the stop marker and the end marker.
    /// </summary>
    public VipPlanData()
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
        // The flag is set even when value is null. Write and ToString still leave out a null Id,
        // so for reference fields the flag alone does not mean the field is sent.
        __isset.id = true;
        this._id = value;
      }
    }

    public string LocalizedName
    {
      get
      {
        return _localizedName;
      }
      set
      {
        __isset.localizedName = true;
        this._localizedName = value;
      }
    }

    public VIPType Type
    {
      get
      {
        return _type;
      }
      set
      {
        __isset.type = true;
        this._type = value;
      }
    }

    public int Duration
    {
      get
      {
        return _duration;
      }
      set
      {
        __isset.duration = true;
        this._duration = value;
      }
    }

    public int RenewInterval
    {
      get
      {
        return _renewInterval;
      }
      set
      {
        __isset.renewInterval = true;
        this._renewInterval = value;
      }
    }

    public int ExpirationWarning
    {
      get
      {
        return _expirationWarning;
      }
      set
      {
        __isset.expirationWarning = true;
        this._expirationWarning = value;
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

    public System.Collections.Generic.List<string> RepeatedRewardsId
    {
      get
      {
        return _repeatedRewardsId;
      }
      set
      {
        __isset.repeatedRewardsId = true;
        this._repeatedRewardsId = value;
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

    public int ExpiredWaitRenew
    {
      get
      {
        return _expiredWaitRenew;
      }
      set
      {
        __isset.expiredWaitRenew = true;
        this._expiredWaitRenew = value;
      }
    }

    public int RepeatedRewardInterval
    {
      get
      {
        return _repeatedRewardInterval;
      }
      set
      {
        __isset.repeatedRewardInterval = true;
        this._repeatedRewardInterval = value;
      }
    }

    /// <summary>
    /// One flag per field, all false by default. They are set only by the property setters, which
    /// Read also goes through.
    /// </summary>
    [System.Serializable]
    public struct Isset
    {
      public bool id;
      public bool localizedName;
      public bool type;
      public bool duration;
      public bool renewInterval;
      public bool expirationWarning;
      public bool instantRewardId;
      public bool repeatedRewardsId;
      public bool permissions;
      public bool expiredWaitRenew;
      public bool repeatedRewardInterval;
    }

    /// <summary>
    /// The protocol must be positioned at the start of a VipPlanData struct. Nothing is reset
    /// first, so a field missing from the stream keeps whatever value and flag it already had on
    /// this object. Reading into a reused instance therefore mixes old data with new.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        // The stop marker ends the loop. It is the same marker Write puts after the last field.
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.String) {
              Id = iprot.ReadString();
            } else { 
              // When a known ID arrives with an unexpected wire type, the value is skipped and the
              // field and its flag stay as they were.
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              LocalizedName = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              // There is no range check here; for instance, a wire value of 7 becomes (VIPType)7
              // whether or not that member exists.
              Type = (VIPType)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Duration = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.I32) {
              RenewInterval = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.I32) {
              ExpirationWarning = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.String) {
              InstantRewardId = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                // A new list replaces any earlier one instead of appending to it. For a wire list
                // with a count of 3, three strings are read in order.
                RepeatedRewardsId = new System.Collections.Generic.List<string>();
                Thrift.Protocol.TList _list10 = iprot.ReadListBegin();
                for( int _i11 = 0; _i11 < _list10.Count; ++_i11)
                {
                  string _elem12;
                  _elem12 = iprot.ReadString();
                  RepeatedRewardsId.Add(_elem12);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                Permissions = new System.Collections.Generic.List<VipPermissionData>();
                Thrift.Protocol.TList _list13 = iprot.ReadListBegin();
                for( int _i14 = 0; _i14 < _list13.Count; ++_i14)
                {
                  VipPermissionData _elem15;
                  // Each element reads its own nested struct from the same stream. It has to
                  // consume up to its own stop marker so the next element starts in the right
                  // place.
                  _elem15 = new VipPermissionData();
                  _elem15.Read(iprot);
                  Permissions.Add(_elem15);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == Thrift.Protocol.TType.I32) {
              ExpiredWaitRenew = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == Thrift.Protocol.TType.I32) {
              RepeatedRewardInterval = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            // Unknown field IDs are skipped instead of failing, so a stream with extra fields
            // still reads.
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // ReadFieldEnd runs for every field, including skipped ones, to keep the protocol's begin
        // and end calls paired.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// With forceIsSet true, all six int fields are written even if unset, but null strings and
    /// lists are still left out. Example: an object with only Duration = 30 writes just field 4
    /// when not forced. When forced, it writes fields 3, 4, 5, 6, 10 and 11, with 30 for Duration
    /// and 0 for the others.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot, bool forceIsSet = false) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("VipPlanData");
      oprot.WriteStructBegin(struc);
      // A single TField is reused, and each block overwrites its Name, Type and ID before calling
      // WriteFieldBegin.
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
      if (LocalizedName != null && (__isset.localizedName || forceIsSet))
      {
        field.Name = "localizedName";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(LocalizedName);
        oprot.WriteFieldEnd();
      }
      // Value-typed fields have no null check, so the flag alone decides whether they are written.
      if (__isset.type || forceIsSet)
      {
        field.Name = "type";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Type);
        oprot.WriteFieldEnd();
      }
      if (__isset.duration || forceIsSet)
      {
        field.Name = "duration";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Duration);
        oprot.WriteFieldEnd();
      }
      if (__isset.renewInterval || forceIsSet)
      {
        field.Name = "renewInterval";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RenewInterval);
        oprot.WriteFieldEnd();
      }
      if (__isset.expirationWarning || forceIsSet)
      {
        field.Name = "expirationWarning";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ExpirationWarning);
        oprot.WriteFieldEnd();
      }
      if (InstantRewardId != null && (__isset.instantRewardId || forceIsSet))
      {
        field.Name = "instantRewardId";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(InstantRewardId);
        oprot.WriteFieldEnd();
      }
      if (RepeatedRewardsId != null && (__isset.repeatedRewardsId || forceIsSet))
      {
        field.Name = "repeatedRewardsId";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        {
          // The list header carries the element type and the Count taken at this moment. Read
          // relies on that count to know how many strings follow.
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.String, RepeatedRewardsId.Count));
          foreach (string _iter16 in RepeatedRewardsId)
          {
            oprot.WriteString(_iter16);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Permissions != null && (__isset.permissions || forceIsSet))
      {
        field.Name = "permissions";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Permissions.Count));
          foreach (VipPermissionData _iter17 in Permissions)
          {
            // Nested permissions are always written with forceIsSet false, so even a forced outer
            // write sends only the fields each element has set.
            _iter17.Write(oprot, false);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.expiredWaitRenew || forceIsSet)
      {
        field.Name = "expiredWaitRenew";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ExpiredWaitRenew);
        oprot.WriteFieldEnd();
      }
      if (__isset.repeatedRewardInterval || forceIsSet)
      {
        field.Name = "repeatedRewardInterval";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RepeatedRewardInterval);
        oprot.WriteFieldEnd();
      }
      // The stop marker is what ends the reading loop in Read, so it must come after every field.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// ToString shows only flagged fields, and non-null ones for strings and lists. Lists go
    /// through List.ToString, which gives the type name rather than the items. Example: with only
    /// Id "a" and Duration 5 set, the result is "VipPlanData(Id: a, Duration: 5)".
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("VipPlanData(");
      // __first stays true until the first field is printed, so a comma goes only between entries,
      // and an object with no flags prints "VipPlanData()".
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (LocalizedName != null && __isset.localizedName) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LocalizedName: ");
        __sb.Append(LocalizedName);
      }
      if (__isset.type) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Type: ");
        // The enum prints as its member name, or as the number when the value matches no member.
        __sb.Append(Type);
      }
      if (__isset.duration) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Duration: ");
        __sb.Append(Duration);
      }
      if (__isset.renewInterval) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RenewInterval: ");
        __sb.Append(RenewInterval);
      }
      if (__isset.expirationWarning) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ExpirationWarning: ");
        __sb.Append(ExpirationWarning);
      }
      if (InstantRewardId != null && __isset.instantRewardId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("InstantRewardId: ");
        __sb.Append(InstantRewardId);
      }
      if (RepeatedRewardsId != null && __isset.repeatedRewardsId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RepeatedRewardsId: ");
        __sb.Append(RepeatedRewardsId);
      }
      if (Permissions != null && __isset.permissions) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Permissions: ");
        __sb.Append(Permissions);
      }
      if (__isset.expiredWaitRenew) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ExpiredWaitRenew: ");
        __sb.Append(ExpiredWaitRenew);
      }
      if (__isset.repeatedRewardInterval) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RepeatedRewardInterval: ");
        __sb.Append(RepeatedRewardInterval);
      }
      // The closing parenthesis is appended after all the field checks, whether or not any field
      // was printed.
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
