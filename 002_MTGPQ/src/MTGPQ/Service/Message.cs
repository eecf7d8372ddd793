using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Service
{
  [Serializable]
  public class Message : TBase
  {
    private string _id;
    private Dictionary<string, string> _titleLocalizationMap;
    private Dictionary<string, string> _messageLocalizationMap;
    private string _properties;
    private string _smallIconUrl;
    private string _largeIconUrl;
    private string _expirationDateIso;
    private string _giftId;
    private bool _claimed;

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

    public Dictionary<string, string> TitleLocalizationMap
    {
      get
      {
        return _titleLocalizationMap;
      }
      set
      {
        __isset.titleLocalizationMap = true;
        this._titleLocalizationMap = value;
      }
    }

    public Dictionary<string, string> MessageLocalizationMap
    {
      get
      {
        return _messageLocalizationMap;
      }
      set
      {
        __isset.messageLocalizationMap = true;
        this._messageLocalizationMap = value;
      }
    }

    public string Properties
    {
      get
      {
        return _properties;
      }
      set
      {
        __isset.properties = true;
        this._properties = value;
      }
    }

    public string SmallIconUrl
    {
      get
      {
        return _smallIconUrl;
      }
      set
      {
        __isset.smallIconUrl = true;
        this._smallIconUrl = value;
      }
    }

    public string LargeIconUrl
    {
      get
      {
        return _largeIconUrl;
      }
      set
      {
        __isset.largeIconUrl = true;
        this._largeIconUrl = value;
      }
    }

    public string ExpirationDateIso
    {
      get
      {
        return _expirationDateIso;
      }
      set
      {
        __isset.expirationDateIso = true;
        this._expirationDateIso = value;
      }
    }

    public string GiftId
    {
      get
      {
        return _giftId;
      }
      set
      {
        __isset.giftId = true;
        this._giftId = value;
      }
    }

    public bool Claimed
    {
      get
      {
        return _claimed;
      }
      set
      {
        __isset.claimed = true;
        this._claimed = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool titleLocalizationMap;
      public bool messageLocalizationMap;
      public bool properties;
      public bool smallIconUrl;
      public bool largeIconUrl;
      public bool expirationDateIso;
      public bool giftId;
      public bool claimed;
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
              Id = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Map) {
              {
                TitleLocalizationMap = new Dictionary<string, string>();
                TMap _map0 = iprot.ReadMapBegin();
                for( int _i1 = 0; _i1 < _map0.Count; ++_i1)
                {
                  string _key2;
                  string _val3;
                  _key2 = iprot.ReadString();
                  _val3 = iprot.ReadString();
                  TitleLocalizationMap[_key2] = _val3;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Map) {
              {
                MessageLocalizationMap = new Dictionary<string, string>();
                TMap _map4 = iprot.ReadMapBegin();
                for( int _i5 = 0; _i5 < _map4.Count; ++_i5)
                {
                  string _key6;
                  string _val7;
                  _key6 = iprot.ReadString();
                  _val7 = iprot.ReadString();
                  MessageLocalizationMap[_key6] = _val7;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              Properties = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String) {
              SmallIconUrl = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.String) {
              LargeIconUrl = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.String) {
              ExpirationDateIso = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.String) {
              GiftId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.Bool) {
              Claimed = iprot.ReadBool();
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
      TStruct struc = new TStruct("Message");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Id != null && (__isset.id || forceIsSet)) {
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      if (TitleLocalizationMap != null && (__isset.titleLocalizationMap || forceIsSet)) {
        field.Name = "titleLocalizationMap";
        field.Type = TType.Map;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.String, TitleLocalizationMap.Count));
          foreach (string _iter8 in TitleLocalizationMap.Keys)
          {
            oprot.WriteString(_iter8);
            oprot.WriteString(TitleLocalizationMap[_iter8]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (MessageLocalizationMap != null && (__isset.messageLocalizationMap || forceIsSet)) {
        field.Name = "messageLocalizationMap";
        field.Type = TType.Map;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.String, MessageLocalizationMap.Count));
          foreach (string _iter9 in MessageLocalizationMap.Keys)
          {
            oprot.WriteString(_iter9);
            oprot.WriteString(MessageLocalizationMap[_iter9]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Properties != null && (__isset.properties || forceIsSet)) {
        field.Name = "properties";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Properties);
        oprot.WriteFieldEnd();
      }
      if (SmallIconUrl != null && (__isset.smallIconUrl || forceIsSet)) {
        field.Name = "smallIconUrl";
        field.Type = TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(SmallIconUrl);
        oprot.WriteFieldEnd();
      }
      if (LargeIconUrl != null && (__isset.largeIconUrl || forceIsSet)) {
        field.Name = "largeIconUrl";
        field.Type = TType.String;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(LargeIconUrl);
        oprot.WriteFieldEnd();
      }
      if (ExpirationDateIso != null && (__isset.expirationDateIso || forceIsSet)) {
        field.Name = "expirationDateIso";
        field.Type = TType.String;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ExpirationDateIso);
        oprot.WriteFieldEnd();
      }
      if (GiftId != null && (__isset.giftId || forceIsSet)) {
        field.Name = "giftId";
        field.Type = TType.String;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(GiftId);
        oprot.WriteFieldEnd();
      }
      if (__isset.claimed || forceIsSet) {
        field.Name = "claimed";
        field.Type = TType.Bool;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Claimed);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("Message(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (TitleLocalizationMap != null && __isset.titleLocalizationMap) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TitleLocalizationMap: ");
        __sb.Append(TitleLocalizationMap);
      }
      if (MessageLocalizationMap != null && __isset.messageLocalizationMap) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MessageLocalizationMap: ");
        __sb.Append(MessageLocalizationMap);
      }
      if (Properties != null && __isset.properties) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Properties: ");
        __sb.Append(Properties);
      }
      if (SmallIconUrl != null && __isset.smallIconUrl) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SmallIconUrl: ");
        __sb.Append(SmallIconUrl);
      }
      if (LargeIconUrl != null && __isset.largeIconUrl) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LargeIconUrl: ");
        __sb.Append(LargeIconUrl);
      }
      if (ExpirationDateIso != null && __isset.expirationDateIso) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ExpirationDateIso: ");
        __sb.Append(ExpirationDateIso);
      }
      if (GiftId != null && __isset.giftId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GiftId: ");
        __sb.Append(GiftId);
      }
      if (__isset.claimed) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Claimed: ");
        __sb.Append(Claimed);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
