using System;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Guilds
{
  [Serializable]
  public class GuildMemberLeaderboard : TBase
  {
    private GuildMember _member;
    private int _score;

    public GuildMember Member
    {
      get
      {
        return _member;
      }
      set
      {
        __isset.member = true;
        this._member = value;
      }
    }

    public int Score
    {
      get
      {
        return _score;
      }
      set
      {
        __isset.score = true;
        this._score = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool member;
      public bool score;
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
            if (field.Type == TType.Struct) {
              Member = new GuildMember();
              Member.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              Score = iprot.ReadI32();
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
      TStruct struc = new TStruct("GuildMemberLeaderboard");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Member != null && (__isset.member || forceIsSet)) {
        field.Name = "member";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Member.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.score || forceIsSet) {
        field.Name = "score";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Score);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("GuildMemberLeaderboard(");
      bool __first = true;
      if (Member != null && __isset.member) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Member: ");
        __sb.Append(Member== null ? "<null>" : Member.ToString());
      }
      if (__isset.score) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Score: ");
        __sb.Append(Score);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
