using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using MTGPQ.Data;

namespace MTGPQ.Service
{
  [Serializable]
  public class ActivityLogResponse : TBase
  {
    private List<Entity> _entries;
    private List<ActivityLogEntryData> _entriesData;
    private List<ActivityLogMessageData> _messages;
    private List<ActivityLogResultData> _results;
    private ActivityLogCustomPackData _pack;
    private List<ActivityLogDateData> _dates;

    public List<Entity> Entries
    {
      get
      {
        return _entries;
      }
      set
      {
        __isset.entries = true;
        this._entries = value;
      }
    }

    public List<ActivityLogEntryData> EntriesData
    {
      get
      {
        return _entriesData;
      }
      set
      {
        __isset.entriesData = true;
        this._entriesData = value;
      }
    }

    public List<ActivityLogMessageData> Messages
    {
      get
      {
        return _messages;
      }
      set
      {
        __isset.messages = true;
        this._messages = value;
      }
    }

    public List<ActivityLogResultData> Results
    {
      get
      {
        return _results;
      }
      set
      {
        __isset.results = true;
        this._results = value;
      }
    }

    public ActivityLogCustomPackData Pack
    {
      get
      {
        return _pack;
      }
      set
      {
        __isset.pack = true;
        this._pack = value;
      }
    }

    public List<ActivityLogDateData> Dates
    {
      get
      {
        return _dates;
      }
      set
      {
        __isset.dates = true;
        this._dates = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool entries;
      public bool entriesData;
      public bool messages;
      public bool results;
      public bool pack;
      public bool dates;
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
            if (field.Type == TType.List) {
              {
                Entries = new List<Entity>();
                TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  Entity _elem2;
                  _elem2 = new Entity();
                  _elem2.Read(iprot);
                  Entries.Add(_elem2);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List) {
              {
                EntriesData = new List<ActivityLogEntryData>();
                TList _list3 = iprot.ReadListBegin();
                for( int _i4 = 0; _i4 < _list3.Count; ++_i4)
                {
                  ActivityLogEntryData _elem5;
                  _elem5 = new ActivityLogEntryData();
                  _elem5.Read(iprot);
                  EntriesData.Add(_elem5);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.List) {
              {
                Messages = new List<ActivityLogMessageData>();
                TList _list6 = iprot.ReadListBegin();
                for( int _i7 = 0; _i7 < _list6.Count; ++_i7)
                {
                  ActivityLogMessageData _elem8;
                  _elem8 = new ActivityLogMessageData();
                  _elem8.Read(iprot);
                  Messages.Add(_elem8);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.List) {
              {
                Results = new List<ActivityLogResultData>();
                TList _list9 = iprot.ReadListBegin();
                for( int _i10 = 0; _i10 < _list9.Count; ++_i10)
                {
                  ActivityLogResultData _elem11;
                  _elem11 = new ActivityLogResultData();
                  _elem11.Read(iprot);
                  Results.Add(_elem11);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Struct) {
              Pack = new ActivityLogCustomPackData();
              Pack.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.List) {
              {
                Dates = new List<ActivityLogDateData>();
                TList _list12 = iprot.ReadListBegin();
                for( int _i13 = 0; _i13 < _list12.Count; ++_i13)
                {
                  ActivityLogDateData _elem14;
                  _elem14 = new ActivityLogDateData();
                  _elem14.Read(iprot);
                  Dates.Add(_elem14);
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
      TStruct struc = new TStruct("ActivityLogResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Entries != null && (__isset.entries || forceIsSet)) {
        field.Name = "entries";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Entries.Count));
          foreach (Entity _iter15 in Entries)
          {
            _iter15.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (EntriesData != null && (__isset.entriesData || forceIsSet)) {
        field.Name = "entriesData";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, EntriesData.Count));
          foreach (ActivityLogEntryData _iter16 in EntriesData)
          {
            _iter16.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Messages != null && (__isset.messages || forceIsSet)) {
        field.Name = "messages";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Messages.Count));
          foreach (ActivityLogMessageData _iter17 in Messages)
          {
            _iter17.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Results != null && (__isset.results || forceIsSet)) {
        field.Name = "results";
        field.Type = TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Results.Count));
          foreach (ActivityLogResultData _iter18 in Results)
          {
            _iter18.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Pack != null && (__isset.pack || forceIsSet)) {
        field.Name = "pack";
        field.Type = TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        Pack.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Dates != null && (__isset.dates || forceIsSet)) {
        field.Name = "dates";
        field.Type = TType.List;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Dates.Count));
          foreach (ActivityLogDateData _iter19 in Dates)
          {
            _iter19.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ActivityLogResponse(");
      bool __first = true;
      if (Entries != null && __isset.entries) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Entries: ");
        __sb.Append(Entries);
      }
      if (EntriesData != null && __isset.entriesData) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EntriesData: ");
        __sb.Append(EntriesData);
      }
      if (Messages != null && __isset.messages) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Messages: ");
        __sb.Append(Messages);
      }
      if (Results != null && __isset.results) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Results: ");
        __sb.Append(Results);
      }
      if (Pack != null && __isset.pack) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Pack: ");
        __sb.Append(Pack== null ? "<null>" : Pack.ToString());
      }
      if (Dates != null && __isset.dates) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Dates: ");
        __sb.Append(Dates);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
