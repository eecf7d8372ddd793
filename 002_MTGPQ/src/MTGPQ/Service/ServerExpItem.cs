using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Service
{
  [Serializable]
  public class ServerExpItem : TBase
  {
    private string _source_id;
    private List<ServerExpSourceItem> _sources;

    public string Source_id
    {
      get
      {
        return _source_id;
      }
      set
      {
        __isset.source_id = true;
        this._source_id = value;
      }
    }

    public List<ServerExpSourceItem> Sources
    {
      get
      {
        return _sources;
      }
      set
      {
        __isset.sources = true;
        this._sources = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool source_id;
      public bool sources;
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
              Source_id = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List) {
              {
                Sources = new List<ServerExpSourceItem>();
                TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  ServerExpSourceItem _elem2;
                  _elem2 = new ServerExpSourceItem();
                  _elem2.Read(iprot);
                  Sources.Add(_elem2);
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
      TStruct struc = new TStruct("ServerExpItem");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Source_id != null && (__isset.source_id || forceIsSet)) {
        field.Name = "source_id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Source_id);
        oprot.WriteFieldEnd();
      }
      if (Sources != null && (__isset.sources || forceIsSet)) {
        field.Name = "sources";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Sources.Count));
          foreach (ServerExpSourceItem _iter3 in Sources)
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
      StringBuilder __sb = new StringBuilder("ServerExpItem(");
      bool __first = true;
      if (Source_id != null && __isset.source_id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Source_id: ");
        __sb.Append(Source_id);
      }
      if (Sources != null && __isset.sources) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Sources: ");
        __sb.Append(Sources);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
