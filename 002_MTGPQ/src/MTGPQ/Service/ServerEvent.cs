using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Service
{
  [Serializable]
  public class ServerEvent : TBase
  {
    private int _id;
    private string _staticId;
    private List<string> _nodeList;
    private long _startDate;
    private long _endDate;
    private long _extraDate1;
    private long _extraDate2;

    public int Id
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

    public string StaticId
    {
      get
      {
        return _staticId;
      }
      set
      {
        __isset.staticId = true;
        this._staticId = value;
      }
    }

    public List<string> NodeList
    {
      get
      {
        return _nodeList;
      }
      set
      {
        __isset.nodeList = true;
        this._nodeList = value;
      }
    }

    // The event's dates, Unix timestamps in milliseconds
    public long StartDate
    {
      get
      {
        return _startDate;
      }
      set
      {
        __isset.startDate = true;
        this._startDate = value;
      }
    }

    public long EndDate
    {
      get
      {
        return _endDate;
      }
      set
      {
        __isset.endDate = true;
        this._endDate = value;
      }
    }

    // The dates between its start and its end where an event of phases (duel decks) goes into its next phase, Unix timestamps in milliseconds
    public long ExtraDate1
    {
      get
      {
        return _extraDate1;
      }
      set
      {
        __isset.extraDate1 = true;
        this._extraDate1 = value;
      }
    }

    public long ExtraDate2
    {
      get
      {
        return _extraDate2;
      }
      set
      {
        __isset.extraDate2 = true;
        this._extraDate2 = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool staticId;
      public bool nodeList;
      public bool startDate;
      public bool endDate;
      public bool extraDate1;
      public bool extraDate2;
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
            if (field.Type == TType.I32) {
              Id = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              StaticId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.List) {
              {
                NodeList = new List<string>();
                TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  string _elem2;
                  _elem2 = iprot.ReadString();
                  NodeList.Add(_elem2);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I64) {
              StartDate = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I64) {
              EndDate = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I64) {
              ExtraDate1 = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I64) {
              ExtraDate2 = iprot.ReadI64();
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
      TStruct struc = new TStruct("ServerEvent");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.id || forceIsSet) {
        field.Name = "id";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Id);
        oprot.WriteFieldEnd();
      }
      if (StaticId != null && (__isset.staticId || forceIsSet)) {
        field.Name = "staticId";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(StaticId);
        oprot.WriteFieldEnd();
      }
      if (NodeList != null && (__isset.nodeList || forceIsSet)) {
        field.Name = "nodeList";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, NodeList.Count));
          foreach (string _iter3 in NodeList)
          {
            oprot.WriteString(_iter3);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.startDate || forceIsSet) {
        field.Name = "startDate";
        field.Type = TType.I64;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(StartDate);
        oprot.WriteFieldEnd();
      }
      if (__isset.endDate || forceIsSet) {
        field.Name = "endDate";
        field.Type = TType.I64;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(EndDate);
        oprot.WriteFieldEnd();
      }
      if (__isset.extraDate1 || forceIsSet) {
        field.Name = "extraDate1";
        field.Type = TType.I64;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(ExtraDate1);
        oprot.WriteFieldEnd();
      }
      if (__isset.extraDate2 || forceIsSet) {
        field.Name = "extraDate2";
        field.Type = TType.I64;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(ExtraDate2);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ServerEvent(");
      bool __first = true;
      if (__isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (StaticId != null && __isset.staticId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("StaticId: ");
        __sb.Append(StaticId);
      }
      if (NodeList != null && __isset.nodeList) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("NodeList: ");
        __sb.Append(NodeList);
      }
      if (__isset.startDate) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("StartDate: ");
        __sb.Append(StartDate);
      }
      if (__isset.endDate) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EndDate: ");
        __sb.Append(EndDate);
      }
      if (__isset.extraDate1) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ExtraDate1: ");
        __sb.Append(ExtraDate1);
      }
      if (__isset.extraDate2) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ExtraDate2: ");
        __sb.Append(ExtraDate2);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
