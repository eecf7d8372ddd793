/*
 * Carries thirteen optional fields (enums, filter structs, a multiplier, booleans and three
 * integers) as a Thrift struct that reads and writes itself through a TProtocol. Each property
 * setter raises a matching flag in __isset. Write and ToString check those flags, so only assigned
 * fields are emitted or printed. Read walks the incoming fields by numeric ID and assigns them
 * through the same setters, so the flags then mark every field found in the stream. The IDs 1 to
 * 13 used in Read must stay paired with those in Write, or the data will not round-trip.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Data
{
  [Serializable]
  public class VariableCountData : TBase
  {
    /// <summary>
    /// Backing fields. Each is paired with a same-named lowercase flag in __isset, and only its
    /// property setter raises that flag.
    /// </summary>
    private VariableCountType _variableCountType;
    private VariableCountTargetType _targetType;
    private FilterData _filterData;
    private bool _useBaseStats;
    private double _multiplier;
    private MultiplierType _multiplierType;
    private bool _useReinforceStats;
    private ManaColorFilterData _matchBonusFilter;
    private ClampVariableData _clampVariableData;
    private FilterData _filterDataExtra;
    private int _preSumValue;
    private int _posSumValue;
    private int _expoent;

    /// <summary>
    /// The setter raises the flag even when the assigned value equals the default. So assigning 0
    /// here still makes Write emit field 1.
    /// </summary>
    public VariableCountType VariableCountType
    {
      get
      {
        return _variableCountType;
      }
      set
      {
        __isset.variableCountType = true;
        this._variableCountType = value;
      }
    }

    public VariableCountTargetType TargetType
    {
      get
      {
        return _targetType;
      }
      set
      {
        __isset.targetType = true;
        this._targetType = value;
      }
    }

    /// <summary>
    /// Assigning null still raises the flag. Write and ToString also require a non-null value,
    /// though, so a null filter is left out of both.
    /// </summary>
    public FilterData FilterData
    {
      get
      {
        return _filterData;
      }
      set
      {
        __isset.filterData = true;
        this._filterData = value;
      }
    }

    public bool UseBaseStats
    {
      get
      {
        return _useBaseStats;
      }
      set
      {
        __isset.useBaseStats = true;
        this._useBaseStats = value;
      }
    }

    public double Multiplier
    {
      get
      {
        return _multiplier;
      }
      set
      {
        __isset.multiplier = true;
        this._multiplier = value;
      }
    }

    public MultiplierType MultiplierType
    {
      get
      {
        return _multiplierType;
      }
      set
      {
        __isset.multiplierType = true;
        this._multiplierType = value;
      }
    }

    public bool UseReinforceStats
    {
      get
      {
        return _useReinforceStats;
      }
      set
      {
        __isset.useReinforceStats = true;
        this._useReinforceStats = value;
      }
    }

    public ManaColorFilterData MatchBonusFilter
    {
      get
      {
        return _matchBonusFilter;
      }
      set
      {
        __isset.matchBonusFilter = true;
        this._matchBonusFilter = value;
      }
    }

    public ClampVariableData ClampVariableData
    {
      get
      {
        return _clampVariableData;
      }
      set
      {
        __isset.clampVariableData = true;
        this._clampVariableData = value;
      }
    }

    public FilterData FilterDataExtra
    {
      get
      {
        return _filterDataExtra;
      }
      set
      {
        __isset.filterDataExtra = true;
        this._filterDataExtra = value;
      }
    }

    public int PreSumValue
    {
      get
      {
        return _preSumValue;
      }
      set
      {
        __isset.preSumValue = true;
        this._preSumValue = value;
      }
    }

    public int PosSumValue
    {
      get
      {
        return _posSumValue;
      }
      set
      {
        __isset.posSumValue = true;
        this._posSumValue = value;
      }
    }

    public int Expoent
    {
      get
      {
        return _expoent;
      }
      set
      {
        __isset.expoent = true;
        this._expoent = value;
      }
    }


    /// <summary>
    /// Presence flags. Because this is a struct, a fresh object starts with every flag false, and
    /// Write then produces only the struct framing and the Stop marker unless forceIsSet is passed.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool variableCountType;
      public bool targetType;
      public bool filterData;
      public bool useBaseStats;
      public bool multiplier;
      public bool multiplierType;
      public bool useReinforceStats;
      public bool matchBonusFilter;
      public bool clampVariableData;
      public bool filterDataExtra;
      public bool preSumValue;
      public bool posSumValue;
      public bool expoent;
    }

    /// <summary>
    /// Reads fields until the Stop marker and dispatches on the field ID. A field with an unknown
    /// ID, or with a wire type different from the one expected, is passed to TProtocolUtil.Skip
    /// rather than failing, so streams with extra or retyped fields still load. Values and flags
    /// from before the call are never cleared, so a field absent from the stream keeps what it
    /// held.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        // Stop is the loop's only exit, so it is tested before the ID is looked at.
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              // The raw int is cast to the enum without a range check, so a number with no named
              // member is stored as is.
              VariableCountType = (VariableCountType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              TargetType = (VariableCountTargetType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              // A new FilterData is created before reading. Nested data therefore never merges
              // into an instance left by an earlier read or assignment.
              FilterData = new FilterData();
              FilterData.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Bool) {
              UseBaseStats = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Double) {
              Multiplier = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
              MultiplierType = (MultiplierType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Bool) {
              UseReinforceStats = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.Struct) {
              MatchBonusFilter = new ManaColorFilterData();
              MatchBonusFilter.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.Struct) {
              ClampVariableData = new ClampVariableData();
              ClampVariableData.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.Struct) {
              FilterDataExtra = new FilterData();
              FilterDataExtra.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.I32) {
              PreSumValue = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.I32) {
              PosSumValue = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.I32) {
              Expoent = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // This runs after every branch, including skips, so that each ReadFieldBegin is matched by
        // a ReadFieldEnd.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Emits each field whose flag is set, or every field when forceIsSet is true. With forceIsSet,
    /// unassigned scalars go out with their current values, for example 0 for PreSumValue or false
    /// for UseBaseStats. The four struct fields are also gated on being non-null, so even
    /// forceIsSet never writes a null nested struct.
    /// </summary>
    public void Write(TProtocol oprot, bool forceIsSet = false)
    {
      TStruct struc = new TStruct("VariableCountData");
      oprot.WriteStructBegin(struc);
      // A single TField is reused. Name, Type and ID are all overwritten before each
      // WriteFieldBegin, so nothing carries over from the previous field.
      TField field = new TField();
      if (__isset.variableCountType || forceIsSet) {
        field.Name = "variableCountType";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        // Enums travel as their underlying int, which matches the I32 type check in Read's case 1.
        oprot.WriteI32((int)VariableCountType);
        oprot.WriteFieldEnd();
      }
      if (__isset.targetType || forceIsSet) {
        field.Name = "targetType";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)TargetType);
        oprot.WriteFieldEnd();
      }
      if (FilterData != null && (__isset.filterData || forceIsSet)) {
        field.Name = "filterData";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        // The nested struct writes its own contents between this field's begin and end markers.
        // This mirrors FilterData.Read in Read's case 3.
        FilterData.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.useBaseStats || forceIsSet) {
        field.Name = "useBaseStats";
        field.Type = TType.Bool;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(UseBaseStats);
        oprot.WriteFieldEnd();
      }
      if (__isset.multiplier || forceIsSet) {
        field.Name = "multiplier";
        field.Type = TType.Double;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        // The Double wire type here must match case 5 in Read. Otherwise the value would be
        // skipped on the way back in.
        oprot.WriteDouble(Multiplier);
        oprot.WriteFieldEnd();
      }
      if (__isset.multiplierType || forceIsSet) {
        field.Name = "multiplierType";
        field.Type = TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)MultiplierType);
        oprot.WriteFieldEnd();
      }
      if (__isset.useReinforceStats || forceIsSet) {
        field.Name = "useReinforceStats";
        field.Type = TType.Bool;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(UseReinforceStats);
        oprot.WriteFieldEnd();
      }
      if (MatchBonusFilter != null && (__isset.matchBonusFilter || forceIsSet)) {
        field.Name = "matchBonusFilter";
        field.Type = TType.Struct;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        MatchBonusFilter.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ClampVariableData != null && (__isset.clampVariableData || forceIsSet)) {
        field.Name = "clampVariableData";
        field.Type = TType.Struct;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        ClampVariableData.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (FilterDataExtra != null && (__isset.filterDataExtra || forceIsSet)) {
        field.Name = "filterDataExtra";
        field.Type = TType.Struct;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        FilterDataExtra.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.preSumValue || forceIsSet) {
        field.Name = "preSumValue";
        field.Type = TType.I32;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(PreSumValue);
        oprot.WriteFieldEnd();
      }
      if (__isset.posSumValue || forceIsSet) {
        field.Name = "posSumValue";
        field.Type = TType.I32;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(PosSumValue);
        oprot.WriteFieldEnd();
      }
      if (__isset.expoent || forceIsSet) {
        field.Name = "expoent";
        field.Type = TType.I32;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Expoent);
        oprot.WriteFieldEnd();
      }
      // The Stop marker is what ends Read's loop on the receiving side, so it must follow the last
      // field.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Lists only the flagged fields in field-ID order, and for structs only those that are
    /// non-null. The __first flag suppresses the separator before the first entry. With only
    /// Multiplier = 2 and Expoent = 3 assigned, the result is "VariableCountData(Multiplier: 2,
    /// Expoent: 3)".
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("VariableCountData(");
      bool __first = true;
      if (__isset.variableCountType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("VariableCountType: ");
        // Enum values print by member name through Append(object). An unnamed number prints as
        // digits.
        __sb.Append(VariableCountType);
      }
      if (__isset.targetType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TargetType: ");
        __sb.Append(TargetType);
      }
      if (FilterData != null && __isset.filterData) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FilterData: ");
        // Nested structs print through their own ToString, so the output nests their parenthesised
        // text.
        __sb.Append(FilterData== null ? "<null>" : FilterData.ToString());
      }
      if (__isset.useBaseStats) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UseBaseStats: ");
        __sb.Append(UseBaseStats);
      }
      if (__isset.multiplier) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Multiplier: ");
        __sb.Append(Multiplier);
      }
      if (__isset.multiplierType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MultiplierType: ");
        __sb.Append(MultiplierType);
      }
      if (__isset.useReinforceStats) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UseReinforceStats: ");
        __sb.Append(UseReinforceStats);
      }
      if (MatchBonusFilter != null && __isset.matchBonusFilter) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MatchBonusFilter: ");
        __sb.Append(MatchBonusFilter== null ? "<null>" : MatchBonusFilter.ToString());
      }
      if (ClampVariableData != null && __isset.clampVariableData) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ClampVariableData: ");
        __sb.Append(ClampVariableData== null ? "<null>" : ClampVariableData.ToString());
      }
      if (FilterDataExtra != null && __isset.filterDataExtra) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FilterDataExtra: ");
        __sb.Append(FilterDataExtra== null ? "<null>" : FilterDataExtra.ToString());
      }
      if (__isset.preSumValue) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PreSumValue: ");
        __sb.Append(PreSumValue);
      }
      if (__isset.posSumValue) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PosSumValue: ");
        __sb.Append(PosSumValue);
      }
      if (__isset.expoent) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Expoent: ");
        __sb.Append(Expoent);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
