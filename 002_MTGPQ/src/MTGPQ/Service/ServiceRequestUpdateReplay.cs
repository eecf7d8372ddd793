/*
 * Carries a replay update request (replay id, account number, encounter id, replay payload and a
 * completion flag) and moves it to and from a Thrift protocol stream. Each property setter raises
 * the matching flag in __isset, and Write emits a field only when its flag is raised (string
 * fields must also be non-null) unless forceIsSet is passed. Read consumes fields by numeric ID
 * until a Stop marker and assigns through the setters, so every field that arrives with the
 * expected type gets its flag raised. ToString applies the same flag and null rules as Write,
 * without the force option.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Service
{
  [Serializable]
  public class ServiceRequestUpdateReplay : TBase
  {

    private string _replay_id;
    private int _account_id;
    private string _encounter_id;
    private string _replay_data;
    private bool _completed;

    /// <summary>
    /// Account_id and Completed have no null to signal absence, so this flag alone decides whether
    /// they are written or printed.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool replay_id;
      public bool account_id;
      public bool encounter_id;
      public bool replay_data;
      public bool completed;
    }

    public ServiceRequestUpdateReplay() {
    }

    public string Replay_id {
      get {
        return _replay_id;
      }
      set {
        // The flag is raised even when null is assigned, but Write and ToString still leave out a
        // null string because they also test for null.
        __isset.replay_id = true;
        this._replay_id = value;
      }
    }

    public int Account_id {
      get {
        return _account_id;
      }
      set {
        __isset.account_id = true;
        this._account_id = value;
      }
    }

    public string Encounter_id {
      get {
        return _encounter_id;
      }
      set {
        __isset.encounter_id = true;
        this._encounter_id = value;
      }
    }

    public string Replay_data {
      get {
        return _replay_data;
      }
      set {
        __isset.replay_data = true;
        this._replay_data = value;
      }
    }

    public bool Completed {
      get {
        return _completed;
      }
      set {
        __isset.completed = true;
        this._completed = value;
      }
    }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        // The Stop marker written by Write ends the loop; any field before it is handled by ID
        // below.
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            // A field whose wire type doesn't match is skipped instead of failing, so the property
            // and its flag stay as they were before the read.
            if (field.Type == TType.String) {
              Replay_id = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              Account_id = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              Encounter_id = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              Replay_data = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Bool) {
              Completed = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs are skipped, so a struct carrying extra fields can still be read.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Called after every field, including skipped ones, to keep the protocol's field framing
        // balanced.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// With forceIsSet true, Account_id and Completed are written even if never assigned, for
    /// example as 0 and false, while null strings are still omitted.
    /// </summary>
    public void Write(TProtocol oprot, bool forceIsSet=false) {
      TStruct struc = new TStruct("ServiceRequestUpdateReplay");
      oprot.WriteStructBegin(struc);
      // One TField instance is reused; each block below resets its Name, Type and ID before
      // writing.
      TField field = new TField();
      if (Replay_id != null && (__isset.replay_id || forceIsSet)) {
        field.Name = "replay_id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Replay_id);
        oprot.WriteFieldEnd();
      }
      if (__isset.account_id || forceIsSet) {
        field.Name = "account_id";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Account_id);
        oprot.WriteFieldEnd();
      }
      if (Encounter_id != null && (__isset.encounter_id || forceIsSet)) {
        field.Name = "encounter_id";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Encounter_id);
        oprot.WriteFieldEnd();
      }
      if (Replay_data != null && (__isset.replay_data || forceIsSet)) {
        field.Name = "replay_data";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Replay_data);
        oprot.WriteFieldEnd();
      }
      if (__isset.completed || forceIsSet) {
        field.Name = "completed";
        field.Type = TType.Bool;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Completed);
        oprot.WriteFieldEnd();
      }
      // Without this marker, Read would keep looking for further fields past the end of the
      // struct.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ServiceRequestUpdateReplay(");
      // Separators are added only after the first printed field; for example, with just Account_id
      // = 7 and Completed = true set, the result is "ServiceRequestUpdateReplay(Account_id: 7,
      // Completed: True)".
      bool __first = true;
      if (Replay_id != null && __isset.replay_id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Replay_id: ");
        __sb.Append(Replay_id);
      }
      if (__isset.account_id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Account_id: ");
        __sb.Append(Account_id);
      }
      if (Encounter_id != null && __isset.encounter_id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Encounter_id: ");
        __sb.Append(Encounter_id);
      }
      if (Replay_data != null && __isset.replay_data) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Replay_data: ");
        __sb.Append(Replay_data);
      }
      if (__isset.completed) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Completed: ");
        __sb.Append(Completed);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
