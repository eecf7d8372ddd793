using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Data
{
  [Serializable]
  public class ProgressionInfo : TBase
  {
    private List<PlaneInfo> _planes;

    public List<PlaneInfo> Planes
    {
      get
      {
        return _planes;
      }
      set
      {
        __isset.planes = true;
        this._planes = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool planes;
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
                Planes = new List<PlaneInfo>();
                TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  PlaneInfo _elem2;
                  _elem2 = new PlaneInfo();
                  _elem2.Read(iprot);
                  Planes.Add(_elem2);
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
      TStruct struc = new TStruct("ProgressionInfo");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Planes != null && (__isset.planes || forceIsSet)) {
        field.Name = "planes";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Planes.Count));
          foreach (PlaneInfo _iter3 in Planes)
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
      StringBuilder __sb = new StringBuilder("ProgressionInfo(");
      bool __first = true;
      if (Planes != null && __isset.planes) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Planes: ");
        __sb.Append(Planes);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
