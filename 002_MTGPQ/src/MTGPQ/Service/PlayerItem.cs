/*
 * Holds one player's saved state and converts it to and from a Thrift protocol stream: a gear
 * inventory list, a character list, nested tracking and progression structs, an integer
 * daily-reward value and a save-version string. Each property setter raises a matching flag in
 * `__isset`. `Write` emits a field only when its flag is set, or when `forceIsSet` is passed, and,
 * for reference types, only when the value is non-null. `Read` fills the object through those same
 * setters, so every field it decodes is flagged and goes out again on the next `Write`. `ToString`
 * follows the same flags to list only the fields that are present.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift.Protocol;

namespace MTGPQ.Service
{
    [Serializable]
    public class PlayerItem : TBase, TAbstractBase
    {
        /// <summary>
        /// Wire field 1, a list of nested `GearItem` structs; field IDs 1 to 6 must match between
        /// `Read` and `Write`.
        /// </summary>
        private List<GearItem> _inventory;
        private List<CharacterItem> _characters;
        private PlayerTrackingItem _trackingItem;
        private PlayerProgressionItem _progressionItem;
        /// <summary>
        /// Being a value type, it defaults to 0 rather than null, so only its flag decides whether
        /// it is written.
        /// </summary>
        private int _lastDailyReward;
        private string _saveVersion;

        /// <summary>
        /// The flags are public and can be set directly; a raised flag on a null reference field
        /// still produces no output, but a raised flag on `lastDailyReward` writes its current
        /// value, 0 if never assigned.
        /// </summary>
        public Isset __isset;
        [Serializable]
        public struct Isset {
            public bool inventory;
            public bool characters;
            public bool trackingItem;
            public bool progressionItem;
            public bool lastDailyReward;
            public bool saveVersion;
        }

        /// <summary>
        /// A new instance has every flag false, so writing it without `forceIsSet` produces only
        /// the field-stop marker.
        /// </summary>
        public PlayerItem() {
        }

        public List<GearItem> Inventory
        {
            get
            {
                return _inventory;
            }
            // The flag is raised even when the assigned value is null; `Write` still omits the
            // field in that case.
            set
            {
                __isset.inventory = true;
                this._inventory = value;
            }
        }

        public List<CharacterItem> Characters
        {
            get
            {
                return _characters;
            }
            set
            {
                __isset.characters = true;
                this._characters = value;
            }
        }

        public PlayerTrackingItem TrackingItem
        {
            get
            {
                return _trackingItem;
            }
            set
            {
                __isset.trackingItem = true;
                this._trackingItem = value;
            }
        }

        public PlayerProgressionItem ProgressionItem
        {
            get
            {
                return _progressionItem;
            }
            set
            {
                __isset.progressionItem = true;
                this._progressionItem = value;
            }
        }

        public int LastDailyReward
        {
            get
            {
                return _lastDailyReward;
            }
            set
            {
                __isset.lastDailyReward = true;
                this._lastDailyReward = value;
            }
        }

        public string SaveVersion
        {
            get
            {
                return _saveVersion;
            }
            set
            {
                __isset.saveVersion = true;
                this._saveVersion = value;
            }
        }

        /// <summary>
        /// Reads field headers until a Stop header and dispatches on field ID. It never clears
        /// existing state, so fields missing from the stream keep their prior values and flags.
        /// </summary>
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
                        if (field.Type == Thrift.Protocol.TType.List) {
                        {
                            // Assigning through the property replaces any existing list and raises
                            // the flag before elements arrive, so a list with count 0 still counts
                            // as set and is written back as an empty list.
                            Inventory = new List<GearItem>();
                            Thrift.Protocol.TList _list8 = iprot.ReadListBegin();
                            // The element count comes from the list header; a header with count 3
                            // reads exactly three nested `GearItem` structs in sequence.
                            for( int _i9 = 0; _i9 < _list8.Count; ++_i9)
                            {
                                GearItem _elem10 = new GearItem();
                                _elem10.Read(iprot);
                                Inventory.Add(_elem10);
                            }
                            iprot.ReadListEnd();
                        }
                        } else { 
                          // When the wire type does not match, `Skip` consumes that value so the
                          // next header is read from the right position; the field and its flag
                          // stay as they were.
                          Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 2:
                        if (field.Type == Thrift.Protocol.TType.List) {
                        {
                            Characters = new List<CharacterItem>();
                            Thrift.Protocol.TList _list11 = iprot.ReadListBegin();
                            for( int _i12 = 0; _i12 < _list11.Count; ++_i12)
                            {
                                CharacterItem _elem13 = new CharacterItem();
                                _elem13.Read(iprot);
                                Characters.Add(_elem13);
                            }
                            iprot.ReadListEnd();
                        }
                        } else { 
                          Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 3:
                        if (field.Type == Thrift.Protocol.TType.Struct) {
                            // A fresh nested object is created before reading, so any previous
                            // tracking data is replaced rather than merged.
                            TrackingItem = new PlayerTrackingItem();
                            TrackingItem.Read(iprot);
                        } else { 
                          Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 4:
                        if (field.Type == Thrift.Protocol.TType.Struct) {
                            ProgressionItem = new PlayerProgressionItem();
                            ProgressionItem.Read(iprot);
                        } else { 
                          Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 5:
                        if (field.Type == Thrift.Protocol.TType.I32) {
                            // Only an I32 wire type is accepted here; any other type for ID 5 is
                            // skipped.
                            LastDailyReward = iprot.ReadI32();
                        } else { 
                          Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 6:
                        if (field.Type == Thrift.Protocol.TType.String) {
                            SaveVersion = iprot.ReadString();
                        } else { 
                          Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    // Unknown field IDs are consumed and discarded, so a stream that carries extra
                    // fields still reads without error.
                    default: 
                        Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                        break;
                }
                // Called after every field, including skipped ones, to keep the protocol's
                // begin/end calls paired.
                iprot.ReadFieldEnd();
            }
            iprot.ReadStructEnd();
        }

        /// <summary>
        /// With `forceIsSet` true, every non-null reference field is written regardless of its
        /// flag, and `lastDailyReward` is always written, even as an unassigned 0.
        /// </summary>
        public void Write(Thrift.Protocol.TProtocol oprot, bool forceIsSet = false) {
            Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("PlayerItem");
            oprot.WriteStructBegin(struc);
            // One `TField` is reused; each block below overwrites its `Name`, `Type` and `ID`
            // before calling `WriteFieldBegin`.
            Thrift.Protocol.TField field = new Thrift.Protocol.TField();
            if (Inventory != null && (__isset.inventory || forceIsSet)) {
                field.Name = "inventory";
                field.Type = Thrift.Protocol.TType.List;
                field.ID = 1;
                oprot.WriteFieldBegin(field);
                {
                    // The list header records element type `Struct` and the count taken before
                    // iterating, so the list must not change while it is being written.
                    oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Inventory.Count));
                    foreach (GearItem _iter14 in Inventory)
                    {
                        // Nested items are written with `forceIsSet` false, so forcing applies
                        // only to this struct's own fields.
                        _iter14.Write(oprot, false);
                    }
                    oprot.WriteListEnd();
                }
                oprot.WriteFieldEnd();
            }
            if (Characters != null && (__isset.characters || forceIsSet)) {
                field.Name = "characters";
                field.Type = Thrift.Protocol.TType.List;
                field.ID = 2;
                oprot.WriteFieldBegin(field);
                {
                    oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Characters.Count));
                    foreach (CharacterItem _iter15 in Characters)
                    {
                        _iter15.Write(oprot, false);
                    }
                    oprot.WriteListEnd();
                }
                oprot.WriteFieldEnd();
            }
            if (TrackingItem != null && (__isset.trackingItem || forceIsSet)) {
                field.Name = "trackingItem";
                field.Type = Thrift.Protocol.TType.Struct;
                field.ID = 3;
                oprot.WriteFieldBegin(field);
                TrackingItem.Write(oprot, false);
                oprot.WriteFieldEnd();
            }
            if (ProgressionItem != null && (__isset.progressionItem || forceIsSet)) {
                field.Name = "progressionItem";
                field.Type = Thrift.Protocol.TType.Struct;
                field.ID = 4;
                oprot.WriteFieldBegin(field);
                ProgressionItem.Write(oprot, false);
                oprot.WriteFieldEnd();
            }
            // There is no null check because an int cannot be null; the flag, or `forceIsSet`,
            // alone controls this field.
            if (__isset.lastDailyReward || forceIsSet) {
                field.Name = "lastDailyReward";
                field.Type = Thrift.Protocol.TType.I32;
                field.ID = 5;
                oprot.WriteFieldBegin(field);
                oprot.WriteI32(LastDailyReward);
                oprot.WriteFieldEnd();
            }
            if (SaveVersion != null && (__isset.saveVersion || forceIsSet)) {
                field.Name = "saveVersion";
                field.Type = Thrift.Protocol.TType.String;
                field.ID = 6;
                oprot.WriteFieldBegin(field);
                oprot.WriteString(SaveVersion);
                oprot.WriteFieldEnd();
            }
            // The stop marker ends the struct; `Read` depends on it to leave its loop.
            oprot.WriteFieldStop();
            oprot.WriteStructEnd();
        }

        /// <summary>
        /// Uses only the flags and ignores forcing, so it shows what a plain `Write` would emit.
        /// </summary>
        public override string ToString() {
            StringBuilder __sb = new StringBuilder("PlayerItem(");
            // Puts separators only between entries: with just `Characters` and `SaveVersion` set,
            // the output has the form `PlayerItem(Characters: ..., SaveVersion: ...)`.
            bool __first = true;
            if (Inventory != null && __isset.inventory) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("Inventory: ");
                // `StringBuilder.Append(object)` calls `List<T>.ToString`, which yields the list's
                // type name rather than its elements.
                __sb.Append(Inventory);
            }
            if (Characters != null && __isset.characters) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("Characters: ");
                __sb.Append(Characters);
            }
            if (TrackingItem != null && __isset.trackingItem) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("TrackingItem: ");
                __sb.Append(TrackingItem== null ? "<null>" : TrackingItem.ToString());
            }
            if (ProgressionItem != null && __isset.progressionItem) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("ProgressionItem: ");
                __sb.Append(ProgressionItem== null ? "<null>" : ProgressionItem.ToString());
            }
            // Printed whenever the flag is set, including a value of 0.
            if (__isset.lastDailyReward) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("LastDailyReward: ");
                __sb.Append(LastDailyReward);
            }
            if (SaveVersion != null && __isset.saveVersion) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("SaveVersion: ");
                __sb.Append(SaveVersion);
            }
            __sb.Append(")");
            return __sb.ToString();
        }

    }

}
