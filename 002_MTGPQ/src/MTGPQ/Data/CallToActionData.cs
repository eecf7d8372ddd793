using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Data
{
  [Serializable]
  public class CallToActionData : TBase, ICloneable
  {
    private CallToActionType _type;
    private string _argument;
    private string _argument2;
    private string _text;
    private Dictionary<string, string> _textLocalizationMap;

    public CallToActionType Type
    {
      get
      {
        return _type;
      }
      set
      {
        __isset.type = true;
        this._type = value;
      }
    }

    public string Argument
    {
      get
      {
        return _argument;
      }
      set
      {
        __isset.argument = true;
        this._argument = value;
      }
    }

    public string Argument2
    {
      get
      {
        return _argument2;
      }
      set
      {
        __isset.argument2 = true;
        this._argument2 = value;
      }
    }

    public string Text
    {
      get
      {
        return _text;
      }
      set
      {
        __isset.text = true;
        this._text = value;
      }
    }

    public Dictionary<string, string> TextLocalizationMap
    {
      get
      {
        return _textLocalizationMap;
      }
      set
      {
        __isset.textLocalizationMap = true;
        this._textLocalizationMap = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool type;
      public bool argument;
      public bool argument2;
      public bool text;
      public bool textLocalizationMap;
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
            if (field.Type == TType.I32) {
              Type = (CallToActionType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              Argument = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              Argument2 = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              Text = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Map) {
              {
                TextLocalizationMap = new Dictionary<string, string>();
                TMap _map0 = iprot.ReadMapBegin();
                for( int _i1 = 0; _i1 < _map0.Count; ++_i1)
                {
                  string _key2;
                  string _val3;
                  _key2 = iprot.ReadString();
                  _val3 = iprot.ReadString();
                  TextLocalizationMap[_key2] = _val3;
                }
                iprot.ReadMapEnd();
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
      TStruct struc = new TStruct("CallToActionData");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.type || forceIsSet) {
        field.Name = "type";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Type);
        oprot.WriteFieldEnd();
      }
      if (Argument != null && (__isset.argument || forceIsSet)) {
        field.Name = "argument";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Argument);
        oprot.WriteFieldEnd();
      }
      if (Argument2 != null && (__isset.argument2 || forceIsSet)) {
        field.Name = "argument2";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Argument2);
        oprot.WriteFieldEnd();
      }
      if (Text != null && (__isset.text || forceIsSet)) {
        field.Name = "text";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Text);
        oprot.WriteFieldEnd();
      }
      if (TextLocalizationMap != null && (__isset.textLocalizationMap || forceIsSet)) {
        field.Name = "textLocalizationMap";
        field.Type = TType.Map;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.String, TextLocalizationMap.Count));
          foreach (string _iter4 in TextLocalizationMap.Keys)
          {
            oprot.WriteString(_iter4);
            oprot.WriteString(TextLocalizationMap[_iter4]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("CallToActionData(");
      bool __first = true;
      if (__isset.type) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Type: ");
        __sb.Append(Type);
      }
      if (Argument != null && __isset.argument) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Argument: ");
        __sb.Append(Argument);
      }
      if (Argument2 != null && __isset.argument2) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Argument2: ");
        __sb.Append(Argument2);
      }
      if (Text != null && __isset.text) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Text: ");
        __sb.Append(Text);
      }
      if (TextLocalizationMap != null && __isset.textLocalizationMap) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TextLocalizationMap: ");
        __sb.Append(TextLocalizationMap);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

    public object Clone()
    {
      TMemoryBuffer buffer = new TMemoryBuffer();
      Write(new TBinaryProtocol(buffer));
      CallToActionData clone = new CallToActionData();
      clone.Read(new TBinaryProtocol(new TMemoryBuffer(buffer.GetBuffer())));
      return clone;
    }

  }
}
