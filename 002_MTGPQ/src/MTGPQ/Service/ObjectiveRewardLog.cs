using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Service
{
  [Serializable]
  public class ObjectiveRewardLog : TBase
  {
    private string _objectiveId;
    private List<RewardLog> _rewardLogList;

    public string ObjectiveId
    {
      get
      {
        return _objectiveId;
      }
      set
      {
        __isset.objectiveId = true;
        this._objectiveId = value;
      }
    }

    public List<RewardLog> RewardLogList
    {
      get
      {
        return _rewardLogList;
      }
      set
      {
        __isset.rewardLogList = true;
        this._rewardLogList = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool objectiveId;
      public bool rewardLogList;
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
              ObjectiveId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List) {
              {
                RewardLogList = new List<RewardLog>();
                TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  RewardLog _elem2;
                  _elem2 = new RewardLog();
                  _elem2.Read(iprot);
                  RewardLogList.Add(_elem2);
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
      TStruct struc = new TStruct("ObjectiveRewardLog");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (ObjectiveId != null && (__isset.objectiveId || forceIsSet)) {
        field.Name = "objectiveId";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ObjectiveId);
        oprot.WriteFieldEnd();
      }
      if (RewardLogList != null && (__isset.rewardLogList || forceIsSet)) {
        field.Name = "rewardLogList";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, RewardLogList.Count));
          foreach (RewardLog _iter3 in RewardLogList)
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
      StringBuilder __sb = new StringBuilder("ObjectiveRewardLog(");
      bool __first = true;
      if (ObjectiveId != null && __isset.objectiveId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ObjectiveId: ");
        __sb.Append(ObjectiveId);
      }
      if (RewardLogList != null && __isset.rewardLogList) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RewardLogList: ");
        __sb.Append(RewardLogList);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
