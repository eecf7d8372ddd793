/*
 * Carries a permission type, a list of localization-variable strings and a localized name as a
 * Thrift struct that serializes itself through a TProtocol. Setters raise __isset flags. Write and
 * ToString output only flagged fields, and the list and name must also be non-null to appear. Read
 * assigns through the same setters, so it raises the flag of every field it finds.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Data
{

  [Serializable]
  public class VipPermissionData : TBase
  {
    private VipPermissionType _type;
    private List<string> _localizationVariables;
    private string _localizedName;

    public VipPermissionType Type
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

    /// <summary>
    /// The setter stores the caller's list reference itself. Later changes to that list therefore
    /// show up in Write and ToString.
    /// </summary>
    public List<string> LocalizationVariables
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


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool type;
      public bool localizationVariables;
      public bool localizedName;
    }

    /// <summary>
    /// Like the other Read methods, this skips unknown IDs and mismatched types and leaves absent
    /// fields untouched.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              Type = (VipPermissionType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            // A list field replaces any existing list with a new one and reads exactly the element
            // count announced by ReadListBegin. A count of 0 yields an empty list but still raises
            // the flag.
            if (field.Type == TType.List) {
              {
                LocalizationVariables = new List<string>();
                TList _list129 = iprot.ReadListBegin();
                for( int _i130 = 0; _i130 < _list129.Count; ++_i130)
                {
                  string _elem131;
                  _elem131 = iprot.ReadString();
                  LocalizationVariables.Add(_elem131);
                }
                // ReadListEnd closes the list framing before ReadFieldEnd closes the field.
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              LocalizedName = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot, bool forceIsSet = false)
    {
      TStruct struc = new TStruct("VipPermissionData");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.type || forceIsSet) {
        field.Name = "type";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Type);
        oprot.WriteFieldEnd();
      }
      if (LocalizationVariables != null && (__isset.localizationVariables || forceIsSet)) {
        field.Name = "localizationVariables";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          // The header declares String elements and the current Count. Read uses that count as its
          // loop bound, so the header must agree with the elements written after it.
          oprot.WriteListBegin(new TList(TType.String, LocalizationVariables.Count));
          foreach (string _iter132 in LocalizationVariables)
          {
            oprot.WriteString(_iter132);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // A null name is skipped even when forceIsSet is true, just as a null list is.
      if (LocalizedName != null && (__isset.localizedName || forceIsSet)) {
        field.Name = "localizedName";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(LocalizedName);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("VipPermissionData(");
      bool __first = true;
      if (__isset.type) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Type: ");
        __sb.Append(Type);
      }
      if (LocalizationVariables != null && __isset.localizationVariables) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LocalizationVariables: ");
        // Append(object) prints the list's type name via List<T>.ToString, not its elements.
        __sb.Append(LocalizationVariables);
      }
      if (LocalizedName != null && __isset.localizedName) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LocalizedName: ");
        __sb.Append(LocalizedName);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
