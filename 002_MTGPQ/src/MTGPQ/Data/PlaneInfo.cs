using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Data
{
  [Serializable]
  public class PlaneInfo : TBase
  {
    private string _id;
    private bool _unlocked;
    private List<EncounterInfo> _encounters;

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

    public bool Unlocked
    {
      get
      {
        return _unlocked;
      }
      set
      {
        __isset.unlocked = true;
        this._unlocked = value;
      }
    }

    public List<EncounterInfo> Encounters
    {
      get
      {
        return _encounters;
      }
      set
      {
        __isset.encounters = true;
        this._encounters = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool unlocked;
      public bool encounters;
    }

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
            if (field.Type == TType.String) {
              Id = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Bool) {
              Unlocked = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.List) {
              {
                Encounters = new List<EncounterInfo>();
                TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  EncounterInfo _elem2;
                  _elem2 = new EncounterInfo();
                  _elem2.Read(iprot);
                  Encounters.Add(_elem2);
                }
                iprot.ReadListEnd();
              }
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
      TStruct struc = new TStruct("PlaneInfo");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Id != null && (__isset.id || forceIsSet)) {
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      if (__isset.unlocked || forceIsSet) {
        field.Name = "unlocked";
        field.Type = TType.Bool;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Unlocked);
        oprot.WriteFieldEnd();
      }
      if (Encounters != null && (__isset.encounters || forceIsSet)) {
        field.Name = "encounters";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Encounters.Count));
          foreach (EncounterInfo _iter3 in Encounters)
          {
            _iter3.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("PlaneInfo(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (__isset.unlocked) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Unlocked: ");
        __sb.Append(Unlocked);
      }
      if (Encounters != null && __isset.encounters) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Encounters: ");
        __sb.Append(Encounters);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
