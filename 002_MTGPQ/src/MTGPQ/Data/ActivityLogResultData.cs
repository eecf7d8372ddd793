namespace MTGPQ.Data
{
  [System.Serializable]
  public class ActivityLogResultData : Thrift.Protocol.TBase, IComponent, Thrift.Protocol.TAbstractBase
  {
    private string _id;
    private string _message;
    private bool _win;

    public Isset __isset;

    public ActivityLogResultData()
    {
    }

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

    public string Message
    {
      get
      {
        return _message;
      }
      set
      {
        __isset.message = true;
        this._message = value;
      }
    }

    public bool Win
    {
      get
      {
        return _win;
      }
      set
      {
        __isset.win = true;
        this._win = value;
      }
    }

    [System.Serializable]
    public struct Isset
    {
      public bool id;
      public bool message;
      public bool win;
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.String) {
              Id = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              Message = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              Win = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot, bool forceIsSet = false) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ActivityLogResultData");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (Id != null && (__isset.id || forceIsSet))
      {
        field.Name = "id";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      if (Message != null && (__isset.message || forceIsSet))
      {
        field.Name = "message";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Message);
        oprot.WriteFieldEnd();
      }
      if (__isset.win || forceIsSet)
      {
        field.Name = "win";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Win);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ActivityLogResultData(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (Message != null && __isset.message) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Message: ");
        __sb.Append(Message);
      }
      if (__isset.win) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Win: ");
        __sb.Append(Win);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
