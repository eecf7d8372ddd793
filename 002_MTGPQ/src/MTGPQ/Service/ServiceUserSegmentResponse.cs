using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Service
{
  [Serializable]
  public class ServiceUserSegmentResponse : TBase
  {
    private List<PlayerSegmentTagData> _playerSegmentTags;

    public List<PlayerSegmentTagData> PlayerSegmentTags
    {
      get
      {
        return _playerSegmentTags;
      }
      set
      {
        __isset.playerSegmentTags = true;
        this._playerSegmentTags = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool playerSegmentTags;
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
                PlayerSegmentTags = new List<PlayerSegmentTagData>();
                TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  PlayerSegmentTagData _elem2;
                  _elem2 = new PlayerSegmentTagData();
                  _elem2.Read(iprot);
                  PlayerSegmentTags.Add(_elem2);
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
      TStruct struc = new TStruct("ServiceUserSegmentResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (PlayerSegmentTags != null && (__isset.playerSegmentTags || forceIsSet)) {
        field.Name = "playerSegmentTags";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, PlayerSegmentTags.Count));
          foreach (PlayerSegmentTagData _iter3 in PlayerSegmentTags)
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
      StringBuilder __sb = new StringBuilder("ServiceUserSegmentResponse(");
      bool __first = true;
      if (PlayerSegmentTags != null && __isset.playerSegmentTags) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PlayerSegmentTags: ");
        __sb.Append(PlayerSegmentTags);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
