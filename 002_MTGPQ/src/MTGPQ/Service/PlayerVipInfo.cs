using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Service
{
  [Serializable]
  public class PlayerVipInfo : TBase
  {
    private List<PlayerVipPlanInfo> _vipPlans;

    public List<PlayerVipPlanInfo> VipPlans
    {
      get
      {
        return _vipPlans;
      }
      set
      {
        __isset.vipPlans = true;
        this._vipPlans = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool vipPlans;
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
                VipPlans = new List<PlayerVipPlanInfo>();
                TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  PlayerVipPlanInfo _elem2;
                  _elem2 = new PlayerVipPlanInfo();
                  _elem2.Read(iprot);
                  VipPlans.Add(_elem2);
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
      TStruct struc = new TStruct("PlayerVipInfo");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (VipPlans != null && (__isset.vipPlans || forceIsSet)) {
        field.Name = "vipPlans";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, VipPlans.Count));
          foreach (PlayerVipPlanInfo _iter3 in VipPlans)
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
      StringBuilder __sb = new StringBuilder("PlayerVipInfo(");
      bool __first = true;
      if (VipPlans != null && __isset.vipPlans) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("VipPlans: ");
        __sb.Append(VipPlans);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
