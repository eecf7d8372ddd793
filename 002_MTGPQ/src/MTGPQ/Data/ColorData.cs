using System;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Data
{
  [Serializable]
  public class ColorData : TBase
  {
    private double _red;
    private double _green;
    private double _blue;
    private double _alpha;

    public double Red
    {
      get
      {
        return _red;
      }
      set
      {
        __isset.red = true;
        this._red = value;
      }
    }

    public double Green
    {
      get
      {
        return _green;
      }
      set
      {
        __isset.green = true;
        this._green = value;
      }
    }

    public double Blue
    {
      get
      {
        return _blue;
      }
      set
      {
        __isset.blue = true;
        this._blue = value;
      }
    }

    public double Alpha
    {
      get
      {
        return _alpha;
      }
      set
      {
        __isset.alpha = true;
        this._alpha = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool red;
      public bool green;
      public bool blue;
      public bool alpha;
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
            if (field.Type == TType.Double) {
              Red = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Double) {
              Green = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Double) {
              Blue = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Double) {
              Alpha = iprot.ReadDouble();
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
      TStruct struc = new TStruct("ColorData");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.red || forceIsSet) {
        field.Name = "red";
        field.Type = TType.Double;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(Red);
        oprot.WriteFieldEnd();
      }
      if (__isset.green || forceIsSet) {
        field.Name = "green";
        field.Type = TType.Double;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(Green);
        oprot.WriteFieldEnd();
      }
      if (__isset.blue || forceIsSet) {
        field.Name = "blue";
        field.Type = TType.Double;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(Blue);
        oprot.WriteFieldEnd();
      }
      if (__isset.alpha || forceIsSet) {
        field.Name = "alpha";
        field.Type = TType.Double;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(Alpha);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ColorData(");
      bool __first = true;
      if (__isset.red) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Red: ");
        __sb.Append(Red);
      }
      if (__isset.green) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Green: ");
        __sb.Append(Green);
      }
      if (__isset.blue) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Blue: ");
        __sb.Append(Blue);
      }
      if (__isset.alpha) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Alpha: ");
        __sb.Append(Alpha);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

    public UnityEngine.Color ToColor()
    {
      return new UnityEngine.Color((float)Red, (float)Green, (float)Blue, (float)Alpha);
    }

  }
}
