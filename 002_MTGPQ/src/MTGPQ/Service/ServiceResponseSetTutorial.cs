using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Service
{
  [Serializable]
  public class ServiceResponseSetTutorial : TBase
  {
    private List<string> _rewards;

    public List<string> Rewards
    {
      get
      {
        return _rewards;
      }
      set
      {
        __isset.rewards = true;
        this._rewards = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool rewards;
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
                Rewards = new List<string>();
                TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  string _elem2;
                  _elem2 = iprot.ReadString();
                  Rewards.Add(_elem2);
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
      TStruct struc = new TStruct("ServiceResponseSetTutorial");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Rewards != null && (__isset.rewards || forceIsSet)) {
        field.Name = "rewards";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, Rewards.Count));
          foreach (string _iter3 in Rewards)
          {
            oprot.WriteString(_iter3);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ServiceResponseSetTutorial(");
      bool __first = true;
      if (Rewards != null && __isset.rewards) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Rewards: ");
        __sb.Append(Rewards);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
