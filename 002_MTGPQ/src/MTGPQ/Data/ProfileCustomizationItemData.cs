/*
 * Holds one profile customization item as a Thrift struct of thirteen optional fields and converts
 * it to and from a Thrift protocol stream. Each property setter raises a matching flag in the
 * public Isset value. Those flags decide what Write emits and what ToString prints, so a field
 * counts as present only once it has been assigned. Read walks the incoming fields by numeric ID
 * and assigns through the setters, so the flags follow the data, and it skips anything unknown or
 * of an unexpected wire type. Write emits the flagged fields in ID order and ends with a stop
 * marker, and Clone returns a shallow copy.
 */
namespace MTGPQ.Data
{
  [global::System.Serializable]
  public class ProfileCustomizationItemData : Thrift.Protocol.TBase, IComponent, global::System.ICloneable, Thrift.Protocol.TAbstractBase
  {
    /// <summary>
    /// This class's own code reaches the backing fields only through the properties below, which
    /// keeps each value paired with its Isset flag. Assigning a backing field directly would leave
    /// its flag unchanged, so Write and ToString would not notice the new value.
    /// </summary>
    private string _id;
    private global::System.Collections.Generic.List<ObjectiveCondition> _conditions;
    /// <summary>
    /// Enum-typed fields have no null state, so their Isset flag alone decides whether Write sends
    /// them. One that was never assigned still holds the enum's zero value.
    /// </summary>
    private ProfileCustomizationItemType _itemType;
    private string _displayAssetName;
    private string _displayAssetSet;
    private RectData _displayAssetRectDataGrid;
    private RectData _displayAssetRectDataTall;
    private TextureSizeType _textureSizeType;
    private string _displayTitleKeyName;
    private string _displayTitleKeyDesc;
    private CardType _cardType;
    private global::System.Collections.Generic.List<ManaColor> _manaColors;
    private SeriesType _seriesType;

    /// <summary>
    /// This is a public mutable field, so callers can clear a flag to keep a field out of Write and
    /// ToString without touching its value. Raising the flag of a reference field that is still
    /// null has no effect, because both methods also test for null.
    /// </summary>
    public Isset __isset;

    public string Id
    {
      get
      {
        return _id;
      }
      set
      {
        // Assigning null still raises the flag. Write and ToString skip the field anyway because
        // they check for null before the flag.
        __isset.id = true;
        this._id = value;
      }
    }

    public global::System.Collections.Generic.List<ObjectiveCondition> Conditions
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

    public ProfileCustomizationItemType ItemType
    {
      get
      {
        return _itemType;
      }
      set
      {
        // Any assignment, including the enum's zero value, marks the field present, so Write will
        // send it from then on.
        __isset.itemType = true;
        this._itemType = value;
      }
    }

    public string DisplayAssetName
    {
      get
      {
        return _displayAssetName;
      }
      set
      {
        __isset.displayAssetName = true;
        this._displayAssetName = value;
      }
    }

    public string DisplayAssetSet
    {
      get
      {
        return _displayAssetSet;
      }
      set
      {
        __isset.displayAssetSet = true;
        this._displayAssetSet = value;
      }
    }

    public RectData DisplayAssetRectDataGrid
    {
      get
      {
        return _displayAssetRectDataGrid;
      }
      set
      {
        __isset.displayAssetRectDataGrid = true;
        this._displayAssetRectDataGrid = value;
      }
    }

    public RectData DisplayAssetRectDataTall
    {
      get
      {
        return _displayAssetRectDataTall;
      }
      set
      {
        __isset.displayAssetRectDataTall = true;
        this._displayAssetRectDataTall = value;
      }
    }

    public TextureSizeType TextureSizeType
    {
      get
      {
        return _textureSizeType;
      }
      set
      {
        __isset.textureSizeType = true;
        this._textureSizeType = value;
      }
    }

    public string DisplayTitleKeyName
    {
      get
      {
        return _displayTitleKeyName;
      }
      set
      {
        __isset.displayTitleKeyName = true;
        this._displayTitleKeyName = value;
      }
    }

    public string DisplayTitleKeyDesc
    {
      get
      {
        return _displayTitleKeyDesc;
      }
      set
      {
        __isset.displayTitleKeyDesc = true;
        this._displayTitleKeyDesc = value;
      }
    }

    public CardType CardType
    {
      get
      {
        return _cardType;
      }
      set
      {
        __isset.cardType = true;
        this._cardType = value;
      }
    }

    public global::System.Collections.Generic.List<ManaColor> ManaColors
    {
      get
      {
        return _manaColors;
      }
      set
      {
        __isset.manaColors = true;
        this._manaColors = value;
      }
    }

    public SeriesType SeriesType
    {
      get
      {
        return _seriesType;
      }
      set
      {
        __isset.seriesType = true;
        this._seriesType = value;
      }
    }


    /// <summary>
    /// Holds one flag per field, and all of them start false. Because this is a struct, Clone
    /// copies it by value, so the flags on a clone change independently of the original's.
    /// </summary>
    [global::System.Serializable]
    public struct Isset {
      public bool id;
      public bool conditions;
      public bool itemType;
      public bool displayAssetName;
      public bool displayAssetSet;
      public bool displayAssetRectDataGrid;
      public bool displayAssetRectDataTall;
      public bool textureSizeType;
      public bool displayTitleKeyName;
      public bool displayTitleKeyDesc;
      public bool cardType;
      public bool manaColors;
      public bool seriesType;
    }

    /// <summary>
    /// Leaves every flag false. A new instance written without forceIsSet therefore carries only
    /// the stop marker.
    /// </summary>
    public ProfileCustomizationItemData() {
    }

    /// <summary>
    /// Fills this instance from the protocol's current struct. Fields that are absent from the
    /// stream keep whatever values and flags they already had, so reading into a reused instance
    /// merges with its earlier state instead of resetting it.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      // Fields may arrive in any order, and the loop runs until the protocol reports a Stop field.
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        // Each case checks the wire type before reading. A known ID with a different type is
        // skipped whole by TProtocolUtil.Skip, which leaves the property and its flag untouched.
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
                // A fresh list replaces any earlier one, so if field 2 appeared twice only the
                // last occurrence would survive. The list is assigned before its elements are
                // read, so an exception partway through leaves a partly filled list with its flag
                // already set.
                Conditions = new global::System.Collections.Generic.List<ObjectiveCondition>();
                Thrift.Protocol.TList _list632 = iprot.ReadListBegin();
                for( int _i633 = 0; _i633 < _list632.Count; ++_i633)
                {
                  // Each condition reads its own nested struct up to that struct's stop marker,
                  // which leaves the stream positioned at the next element.
                  ObjectiveCondition _elem634 = new ObjectiveCondition();
                  _elem634.Read(iprot);
                  Conditions.Add(_elem634);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              // The cast does not check the number against the enum's declared members, so an
              // unrecognised value from the stream is stored as that raw number.
              ItemType = (ProfileCustomizationItemType)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.String) {
              DisplayAssetName = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.String) {
              DisplayAssetSet = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // A new RectData is created rather than reading into the existing one. An instance
              // shared with a clone is therefore replaced, not modified.
              DisplayAssetRectDataGrid = new RectData();
              DisplayAssetRectDataGrid.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              DisplayAssetRectDataTall = new RectData();
              DisplayAssetRectDataTall.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == Thrift.Protocol.TType.I32) {
              TextureSizeType = (TextureSizeType)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == Thrift.Protocol.TType.String) {
              DisplayTitleKeyName = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == Thrift.Protocol.TType.String) {
              DisplayTitleKeyDesc = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == Thrift.Protocol.TType.I32) {
              CardType = (CardType)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                ManaColors = new global::System.Collections.Generic.List<ManaColor>();
                Thrift.Protocol.TList _list635 = iprot.ReadListBegin();
                for( int _i636 = 0; _i636 < _list635.Count; ++_i636)
                {
                  ManaColor _elem637 = default(ManaColor);
                  // Each element travels as an I32 on the wire and is cast to ManaColor without a
                  // range check, the same as the single enum fields.
                  _elem637 = (ManaColor)iprot.ReadI32();
                  ManaColors.Add(_elem637);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == Thrift.Protocol.TType.I32) {
              SeriesType = (SeriesType)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // An unknown ID is skipped rather than rejected, which keeps the loop aligned with the
          // stream.
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // ReadFieldEnd runs for every field, skipped ones included, so each ReadFieldBegin stays
        // paired with its end call.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Emits each field whose flag is set, or every field when forceIsSet is true, but leaves out
    /// null reference fields in both cases. Example: with only Id = "a" and ItemType assigned, the
    /// output holds fields 1 and 3. With forceIsSet the same object also writes 8, 11 and 13 at
    /// their enums' zero values, while the null strings, lists and structs stay absent.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot, bool forceIsSet = false) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ProfileCustomizationItemData");
      oprot.WriteStructBegin(struc);
      // A single TField is reused for every field. Each block overwrites Name, Type and ID before
      // WriteFieldBegin, so those three assignments must stay together in each block.
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (Id != null && (__isset.id || forceIsSet)) {
        field.Name = "id";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      if (Conditions != null && (__isset.conditions || forceIsSet)) {
        field.Name = "conditions";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          // The list header records the element type and count before the elements, so the count
          // must match the number of items written after it.
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Conditions.Count));
          foreach (ObjectiveCondition _iter638 in Conditions)
          {
            // Each nested condition is written without the forceIsSet argument, so that flag does
            // not reach into the elements.
            _iter638.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // There is no null test here, because an enum always has a value to send.
      if (__isset.itemType || forceIsSet) {
        field.Name = "itemType";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)ItemType);
        oprot.WriteFieldEnd();
      }
      if (DisplayAssetName != null && (__isset.displayAssetName || forceIsSet)) {
        field.Name = "displayAssetName";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(DisplayAssetName);
        oprot.WriteFieldEnd();
      }
      if (DisplayAssetSet != null && (__isset.displayAssetSet || forceIsSet)) {
        field.Name = "displayAssetSet";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(DisplayAssetSet);
        oprot.WriteFieldEnd();
      }
      if (DisplayAssetRectDataGrid != null && (__isset.displayAssetRectDataGrid || forceIsSet)) {
        field.Name = "displayAssetRectDataGrid";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        DisplayAssetRectDataGrid.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (DisplayAssetRectDataTall != null && (__isset.displayAssetRectDataTall || forceIsSet)) {
        field.Name = "displayAssetRectDataTall";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        DisplayAssetRectDataTall.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.textureSizeType || forceIsSet) {
        field.Name = "textureSizeType";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)TextureSizeType);
        oprot.WriteFieldEnd();
      }
      if (DisplayTitleKeyName != null && (__isset.displayTitleKeyName || forceIsSet)) {
        field.Name = "displayTitleKeyName";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(DisplayTitleKeyName);
        oprot.WriteFieldEnd();
      }
      if (DisplayTitleKeyDesc != null && (__isset.displayTitleKeyDesc || forceIsSet)) {
        field.Name = "displayTitleKeyDesc";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(DisplayTitleKeyDesc);
        oprot.WriteFieldEnd();
      }
      if (__isset.cardType || forceIsSet) {
        field.Name = "cardType";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)CardType);
        oprot.WriteFieldEnd();
      }
      if (ManaColors != null && (__isset.manaColors || forceIsSet)) {
        field.Name = "manaColors";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.I32, ManaColors.Count));
          foreach (ManaColor _iter639 in ManaColors)
          {
            // Each colour is written as its underlying int, which mirrors the cast that Read uses
            // for this list.
            oprot.WriteI32((int)_iter639);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.seriesType || forceIsSet) {
        field.Name = "seriesType";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)SeriesType);
        oprot.WriteFieldEnd();
      }
      // The stop marker is what ends Read's loop on the receiving side. Without it, a reader would
      // treat the bytes that follow as more fields of this struct.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Lists only the fields that are flagged and non-null, separated by commas, and has no
    /// counterpart to forceIsSet. Example: with Id "a" and CardType flagged, the result is
    /// ProfileCustomizationItemData(Id: a, CardType: followed by the enum's text and a closing
    /// parenthesis.
    /// </summary>
    public override string ToString() {
      global::System.Text.StringBuilder __sb = new global::System.Text.StringBuilder("ProfileCustomizationItemData(");
      bool __first = true;
      if (Id != null && __isset.id) {
        // The __first flag keeps the separator out of the position before the first printed entry.
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (Conditions != null && __isset.conditions) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Conditions: ");
        // This appends the result of the list's own ToString, which for List<T> is its type name
        // rather than its elements.
        __sb.Append(Conditions);
      }
      if (__isset.itemType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ItemType: ");
        __sb.Append(ItemType);
      }
      if (DisplayAssetName != null && __isset.displayAssetName) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DisplayAssetName: ");
        __sb.Append(DisplayAssetName);
      }
      if (DisplayAssetSet != null && __isset.displayAssetSet) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DisplayAssetSet: ");
        __sb.Append(DisplayAssetSet);
      }
      if (DisplayAssetRectDataGrid != null && __isset.displayAssetRectDataGrid) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DisplayAssetRectDataGrid: ");
        __sb.Append(DisplayAssetRectDataGrid== null ? "<null>" : DisplayAssetRectDataGrid.ToString());
      }
      if (DisplayAssetRectDataTall != null && __isset.displayAssetRectDataTall) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DisplayAssetRectDataTall: ");
        __sb.Append(DisplayAssetRectDataTall== null ? "<null>" : DisplayAssetRectDataTall.ToString());
      }
      if (__isset.textureSizeType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TextureSizeType: ");
        __sb.Append(TextureSizeType);
      }
      if (DisplayTitleKeyName != null && __isset.displayTitleKeyName) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DisplayTitleKeyName: ");
        __sb.Append(DisplayTitleKeyName);
      }
      if (DisplayTitleKeyDesc != null && __isset.displayTitleKeyDesc) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DisplayTitleKeyDesc: ");
        __sb.Append(DisplayTitleKeyDesc);
      }
      if (__isset.cardType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CardType: ");
        __sb.Append(CardType);
      }
      if (ManaColors != null && __isset.manaColors) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ManaColors: ");
        __sb.Append(ManaColors);
      }
      if (__isset.seriesType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SeriesType: ");
        __sb.Append(SeriesType);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

    /// <summary>
    /// MemberwiseClone copies every field and the Isset struct by value. It shares the Conditions
    /// and ManaColors lists and both RectData objects with the original, so changing their contents
    /// through either instance affects both, while replacing one through a setter affects only that
    /// instance.
    /// </summary>
    public object Clone() {
      return MemberwiseClone();
    }

  }

}
