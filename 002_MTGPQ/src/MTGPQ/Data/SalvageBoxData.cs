/*
 * Holds one salvage box record (id, rarity, format and probability) and moves it to and from a
 * Thrift protocol stream. Each property setter raises a flag in the shared __isset struct. Write
 * and ToString use those flags to choose which fields to emit. Read assigns through the setters,
 * so every field it decodes is flagged and will be written back out. Fields never assigned keep
 * their defaults and are left out unless Write is called with forceIsSet.
 */
namespace MTGPQ.Data
{
  [System.Serializable]
  public class SalvageBoxData : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
  {
    private string _id;
    private Rarity _rarity;
    private FormatType _format;
    private double _probability;

    /// <summary>
    /// A new instance starts with every flag false, so nothing is written until a property is
    /// assigned or read.
    /// </summary>
    public SalvageBoxData.Isset __isset;

    public SalvageBoxData()
    {
    }

    public string Id
    {
      get
      {
        return this._id;
      }
      set
      {
        // The flag is raised even when the id is set to null, but Write and ToString still skip a
        // null id.
        this.__isset.id = true;
        this._id = value;
      }
    }
    public Rarity Rarity
    {
      get
      {
        return this._rarity;
      }
      set
      {
        this.__isset.rarity = true;
        this._rarity = value;
      }
    }
    public FormatType Format
    {
      get
      {
        return this._format;
      }
      set
      {
        this.__isset.format = true;
        this._format = value;
      }
    }
    public double Probability
    {
      get
      {
        return this._probability;
      }
      set
      {
        this.__isset.probability = true;
        this._probability = value;
      }
    }

    public void Read(Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      // Reads until a Stop field, so fields may arrive in any order; ids other than 1 to 4 are
      // skipped.
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            // If the wire type doesn't match, the value is skipped rather than read, so the
            // property and its flag stay unchanged.
            if (field.Type == Thrift.Protocol.TType.String) {
              Id = iprot.ReadString();
            }
            else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              // The int is cast straight to the enum, so a number with no named member is kept as
              // it is.
              Rarity = (Rarity)iprot.ReadI32();
            }
            else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Format = (FormatType)iprot.ReadI32();
            }
            else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.Double) {
              Probability = iprot.ReadDouble();
            }
            else { 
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

    /// <summary>
    /// With forceIsSet, every field is written whatever its flag says, except a null id; a fresh
    /// object then emits rarity, format and probability as 0.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot, bool forceIsSet = false)
    {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SalvageBoxData");
      oprot.WriteStructBegin(struc);
      // One TField is reused for every field; its name, type and id are overwritten before each
      // WriteFieldBegin.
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
      if (__isset.rarity || forceIsSet)
      {
        field.Name = "rarity";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Rarity);
        oprot.WriteFieldEnd();
      }
      if (__isset.format || forceIsSet)
      {
        field.Name = "format";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Format);
        oprot.WriteFieldEnd();
      }
      if (__isset.probability || forceIsSet)
      {
        field.Name = "probability";
        field.Type = Thrift.Protocol.TType.Double;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(Probability);
        oprot.WriteFieldEnd();
      }
      // The Stop marker is what ends the loop in Read on the receiving side.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString()
    {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("SalvageBoxData(");
      // Suppresses the separator before the first printed field, so an object with only
      // probability set prints as SalvageBoxData(Probability: 0.5).
      bool __first = true;
      if (Id != null && __isset.id)
      {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (__isset.rarity)
      {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Rarity: ");
        __sb.Append(Rarity);
      }
      if (__isset.format)
      {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Format: ");
        __sb.Append(Format);
      }
      if (__isset.probability)
      {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Probability: ");
        __sb.Append(Probability);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

    /// <summary>
    /// Holds one flag per property, raised by that property's setter and never cleared within this
    /// class.
    /// </summary>
    [System.Serializable]
    public struct Isset {
      public bool id;
      public bool rarity;
      public bool format;
      public bool probability;
    }
  }
}
