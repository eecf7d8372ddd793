using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Data
{
  [Serializable]
  public class EncounterInfo : TBase
  {
    private string _id;
    private int _completed;
    private bool _unlocked;
    private string _planeswalkerColors;
    private List<ObjectiveInfo> _objectives;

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

    public int Completed
    {
      get
      {
        return _completed;
      }
      set
      {
        __isset.completed = true;
        this._completed = value;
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

    public string PlaneswalkerColors
    {
      get
      {
        return _planeswalkerColors;
      }
      set
      {
        __isset.planeswalkerColors = true;
        this._planeswalkerColors = value;
      }
    }

    public List<ObjectiveInfo> Objectives
    {
      get
      {
        return _objectives;
      }
      set
      {
        __isset.objectives = true;
        this._objectives = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool completed;
      public bool unlocked;
      public bool planeswalkerColors;
      public bool objectives;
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
            if (field.Type == TType.I32) {
              Completed = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Bool) {
              Unlocked = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              PlaneswalkerColors = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.List) {
              {
                Objectives = new List<ObjectiveInfo>();
                TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  ObjectiveInfo _elem2;
                  _elem2 = new ObjectiveInfo();
                  _elem2.Read(iprot);
                  Objectives.Add(_elem2);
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
      TStruct struc = new TStruct("EncounterInfo");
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
      if (__isset.completed || forceIsSet) {
        field.Name = "completed";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Completed);
        oprot.WriteFieldEnd();
      }
      if (__isset.unlocked || forceIsSet) {
        field.Name = "unlocked";
        field.Type = TType.Bool;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Unlocked);
        oprot.WriteFieldEnd();
      }
      if (PlaneswalkerColors != null && (__isset.planeswalkerColors || forceIsSet)) {
        field.Name = "planeswalkerColors";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(PlaneswalkerColors);
        oprot.WriteFieldEnd();
      }
      if (Objectives != null && (__isset.objectives || forceIsSet)) {
        field.Name = "objectives";
        field.Type = TType.List;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Objectives.Count));
          foreach (ObjectiveInfo _iter3 in Objectives)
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
      StringBuilder __sb = new StringBuilder("EncounterInfo(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (__isset.completed) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Completed: ");
        __sb.Append(Completed);
      }
      if (__isset.unlocked) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Unlocked: ");
        __sb.Append(Unlocked);
      }
      if (PlaneswalkerColors != null && __isset.planeswalkerColors) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PlaneswalkerColors: ");
        __sb.Append(PlaneswalkerColors);
      }
      if (Objectives != null && __isset.objectives) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Objectives: ");
        __sb.Append(Objectives);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
