namespace MTGPQ.Data
{
  [System.Serializable]
  public class EncounterTutorialEventData : Thrift.Protocol.TBase, IComponent, Thrift.Protocol.TAbstractBase
  {
    private string _id;
    private string _title;
    private string _text;
    private int _popupTypeIndex;
    private ContextualTutorials _contextualTutorial;
    private EncounterTutorialEventType _eventTriggerType;
    private EncounterTutorialEventType _dismissTriggerType;
    private EncounterTutorialTriggerData _dismissTriggerInfo;
    private bool _dismissMoreInfo;
    private bool _player;
    private bool _opponent;
    private int _count;
    private CardType _cardType;
    private EvergreenType _evergreen;
    private System.Collections.Generic.List<string> _cardIds;
    private bool _extraBoolValue;
    private bool _ascendEffectCard;
    private bool _raidEffectCard;
    private System.Collections.Generic.List<EncounterTutorialBlockInputData> _blockInputs;
    private EncounterTutorialActionType _actionOnStart;
    private EncounterTutorialActionType _actionOnComplete;
    private bool _graveyardGem;

    public Isset __isset;

    public EncounterTutorialEventData()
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

    public string Title
    {
      get
      {
        return _title;
      }
      set
      {
        __isset.title = true;
        this._title = value;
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

    public int PopupTypeIndex
    {
      get
      {
        return _popupTypeIndex;
      }
      set
      {
        __isset.popupTypeIndex = true;
        this._popupTypeIndex = value;
      }
    }

    public ContextualTutorials ContextualTutorial
    {
      get
      {
        return _contextualTutorial;
      }
      set
      {
        __isset.contextualTutorial = true;
        this._contextualTutorial = value;
      }
    }

    public EncounterTutorialEventType EventTriggerType
    {
      get
      {
        return _eventTriggerType;
      }
      set
      {
        __isset.eventTriggerType = true;
        this._eventTriggerType = value;
      }
    }

    public EncounterTutorialEventType DismissTriggerType
    {
      get
      {
        return _dismissTriggerType;
      }
      set
      {
        __isset.dismissTriggerType = true;
        this._dismissTriggerType = value;
      }
    }

    public EncounterTutorialTriggerData DismissTriggerInfo
    {
      get
      {
        return _dismissTriggerInfo;
      }
      set
      {
        __isset.dismissTriggerInfo = true;
        this._dismissTriggerInfo = value;
      }
    }

    public bool DismissMoreInfo
    {
      get
      {
        return _dismissMoreInfo;
      }
      set
      {
        __isset.dismissMoreInfo = true;
        this._dismissMoreInfo = value;
      }
    }

    public bool Player
    {
      get
      {
        return _player;
      }
      set
      {
        __isset.player = true;
        this._player = value;
      }
    }

    public bool Opponent
    {
      get
      {
        return _opponent;
      }
      set
      {
        __isset.opponent = true;
        this._opponent = value;
      }
    }

    public int Count
    {
      get
      {
        return _count;
      }
      set
      {
        __isset.count = true;
        this._count = value;
      }
    }

    public CardType CardType
    {
      get
      {
        return _cardType;
      }
      set
      {
        __isset.cardType = true;
        this._cardType = value;
      }
    }

    public EvergreenType Evergreen
    {
      get
      {
        return _evergreen;
      }
      set
      {
        __isset.evergreen = true;
        this._evergreen = value;
      }
    }

    public System.Collections.Generic.List<string> CardIds
    {
      get
      {
        return _cardIds;
      }
      set
      {
        __isset.cardIds = true;
        this._cardIds = value;
      }
    }

    public bool ExtraBoolValue
    {
      get
      {
        return _extraBoolValue;
      }
      set
      {
        __isset.extraBoolValue = true;
        this._extraBoolValue = value;
      }
    }

    public bool AscendEffectCard
    {
      get
      {
        return _ascendEffectCard;
      }
      set
      {
        __isset.ascendEffectCard = true;
        this._ascendEffectCard = value;
      }
    }

    public bool RaidEffectCard
    {
      get
      {
        return _raidEffectCard;
      }
      set
      {
        __isset.raidEffectCard = true;
        this._raidEffectCard = value;
      }
    }

    public System.Collections.Generic.List<EncounterTutorialBlockInputData> BlockInputs
    {
      get
      {
        return _blockInputs;
      }
      set
      {
        __isset.blockInputs = true;
        this._blockInputs = value;
      }
    }

    public EncounterTutorialActionType ActionOnStart
    {
      get
      {
        return _actionOnStart;
      }
      set
      {
        __isset.actionOnStart = true;
        this._actionOnStart = value;
      }
    }

    public EncounterTutorialActionType ActionOnComplete
    {
      get
      {
        return _actionOnComplete;
      }
      set
      {
        __isset.actionOnComplete = true;
        this._actionOnComplete = value;
      }
    }

    public bool GraveyardGem
    {
      get
      {
        return _graveyardGem;
      }
      set
      {
        __isset.graveyardGem = true;
        this._graveyardGem = value;
      }
    }

    [System.Serializable]
    public struct Isset
    {
      public bool id;
      public bool title;
      public bool text;
      public bool popupTypeIndex;
      public bool contextualTutorial;
      public bool eventTriggerType;
      public bool dismissTriggerType;
      public bool dismissTriggerInfo;
      public bool dismissMoreInfo;
      public bool player;
      public bool opponent;
      public bool count;
      public bool cardType;
      public bool evergreen;
      public bool cardIds;
      public bool extraBoolValue;
      public bool ascendEffectCard;
      public bool raidEffectCard;
      public bool blockInputs;
      public bool actionOnStart;
      public bool actionOnComplete;
      public bool graveyardGem;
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
              Title = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.String) {
              Text = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.I32) {
              PopupTypeIndex = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.I32) {
              ContextualTutorial = (ContextualTutorials)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.I32) {
              EventTriggerType = (EncounterTutorialEventType)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.I32) {
              DismissTriggerType = (EncounterTutorialEventType)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              DismissTriggerInfo = new EncounterTutorialTriggerData();
              DismissTriggerInfo.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              DismissMoreInfo = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              Player = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              Opponent = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Count = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == Thrift.Protocol.TType.I32) {
              CardType = (CardType)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Evergreen = (EvergreenType)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                CardIds = new System.Collections.Generic.List<string>();
                Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  string _elem2;
                  _elem2 = iprot.ReadString();
                  CardIds.Add(_elem2);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              ExtraBoolValue = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              AscendEffectCard = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              RaidEffectCard = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 19:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                BlockInputs = new System.Collections.Generic.List<EncounterTutorialBlockInputData>();
                Thrift.Protocol.TList _list3 = iprot.ReadListBegin();
                for( int _i4 = 0; _i4 < _list3.Count; ++_i4)
                {
                  EncounterTutorialBlockInputData _elem5 = default(EncounterTutorialBlockInputData);
                  _elem5 = (EncounterTutorialBlockInputData)iprot.ReadI32();
                  BlockInputs.Add(_elem5);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 20:
            if (field.Type == Thrift.Protocol.TType.I32) {
              ActionOnStart = (EncounterTutorialActionType)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 21:
            if (field.Type == Thrift.Protocol.TType.I32) {
              ActionOnComplete = (EncounterTutorialActionType)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 22:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              GraveyardGem = iprot.ReadBool();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("EncounterTutorialEventData");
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
      if (Title != null && (__isset.title || forceIsSet))
      {
        field.Name = "title";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Title);
        oprot.WriteFieldEnd();
      }
      if (Text != null && (__isset.text || forceIsSet))
      {
        field.Name = "text";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Text);
        oprot.WriteFieldEnd();
      }
      if (__isset.popupTypeIndex || forceIsSet)
      {
        field.Name = "popupTypeIndex";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(PopupTypeIndex);
        oprot.WriteFieldEnd();
      }
      if (__isset.contextualTutorial || forceIsSet)
      {
        field.Name = "contextualTutorial";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)ContextualTutorial);
        oprot.WriteFieldEnd();
      }
      if (__isset.eventTriggerType || forceIsSet)
      {
        field.Name = "eventTriggerType";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)EventTriggerType);
        oprot.WriteFieldEnd();
      }
      if (__isset.dismissTriggerType || forceIsSet)
      {
        field.Name = "dismissTriggerType";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)DismissTriggerType);
        oprot.WriteFieldEnd();
      }
      if (DismissTriggerInfo != null && (__isset.dismissTriggerInfo || forceIsSet))
      {
        field.Name = "dismissTriggerInfo";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        DismissTriggerInfo.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.dismissMoreInfo || forceIsSet)
      {
        field.Name = "dismissMoreInfo";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(DismissMoreInfo);
        oprot.WriteFieldEnd();
      }
      if (__isset.player || forceIsSet)
      {
        field.Name = "player";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Player);
        oprot.WriteFieldEnd();
      }
      if (__isset.opponent || forceIsSet)
      {
        field.Name = "opponent";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Opponent);
        oprot.WriteFieldEnd();
      }
      if (__isset.count || forceIsSet)
      {
        field.Name = "count";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Count);
        oprot.WriteFieldEnd();
      }
      if (__isset.cardType || forceIsSet)
      {
        field.Name = "cardType";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)CardType);
        oprot.WriteFieldEnd();
      }
      if (__isset.evergreen || forceIsSet)
      {
        field.Name = "evergreen";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Evergreen);
        oprot.WriteFieldEnd();
      }
      if (CardIds != null && (__isset.cardIds || forceIsSet))
      {
        field.Name = "cardIds";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.String, CardIds.Count));
          foreach (string _iter6 in CardIds)
          {
            oprot.WriteString(_iter6);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.extraBoolValue || forceIsSet)
      {
        field.Name = "extraBoolValue";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(ExtraBoolValue);
        oprot.WriteFieldEnd();
      }
      if (__isset.ascendEffectCard || forceIsSet)
      {
        field.Name = "ascendEffectCard";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 17;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(AscendEffectCard);
        oprot.WriteFieldEnd();
      }
      if (__isset.raidEffectCard || forceIsSet)
      {
        field.Name = "raidEffectCard";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 18;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(RaidEffectCard);
        oprot.WriteFieldEnd();
      }
      if (BlockInputs != null && (__isset.blockInputs || forceIsSet))
      {
        field.Name = "blockInputs";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 19;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.I32, BlockInputs.Count));
          foreach (EncounterTutorialBlockInputData _iter7 in BlockInputs)
          {
            oprot.WriteI32((int)_iter7);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.actionOnStart || forceIsSet)
      {
        field.Name = "actionOnStart";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 20;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)ActionOnStart);
        oprot.WriteFieldEnd();
      }
      if (__isset.actionOnComplete || forceIsSet)
      {
        field.Name = "actionOnComplete";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 21;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)ActionOnComplete);
        oprot.WriteFieldEnd();
      }
      if (__isset.graveyardGem || forceIsSet)
      {
        field.Name = "graveyardGem";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 22;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(GraveyardGem);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("EncounterTutorialEventData(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (Title != null && __isset.title) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Title: ");
        __sb.Append(Title);
      }
      if (Text != null && __isset.text) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Text: ");
        __sb.Append(Text);
      }
      if (__isset.popupTypeIndex) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PopupTypeIndex: ");
        __sb.Append(PopupTypeIndex);
      }
      if (__isset.contextualTutorial) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ContextualTutorial: ");
        __sb.Append(ContextualTutorial);
      }
      if (__isset.eventTriggerType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EventTriggerType: ");
        __sb.Append(EventTriggerType);
      }
      if (__isset.dismissTriggerType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DismissTriggerType: ");
        __sb.Append(DismissTriggerType);
      }
      if (DismissTriggerInfo != null && __isset.dismissTriggerInfo) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DismissTriggerInfo: ");
        __sb.Append(DismissTriggerInfo== null ? "<null>" : DismissTriggerInfo.ToString());
      }
      if (__isset.dismissMoreInfo) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DismissMoreInfo: ");
        __sb.Append(DismissMoreInfo);
      }
      if (__isset.player) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Player: ");
        __sb.Append(Player);
      }
      if (__isset.opponent) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Opponent: ");
        __sb.Append(Opponent);
      }
      if (__isset.count) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Count: ");
        __sb.Append(Count);
      }
      if (__isset.cardType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CardType: ");
        __sb.Append(CardType);
      }
      if (__isset.evergreen) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Evergreen: ");
        __sb.Append(Evergreen);
      }
      if (CardIds != null && __isset.cardIds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CardIds: ");
        __sb.Append(CardIds);
      }
      if (__isset.extraBoolValue) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ExtraBoolValue: ");
        __sb.Append(ExtraBoolValue);
      }
      if (__isset.ascendEffectCard) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AscendEffectCard: ");
        __sb.Append(AscendEffectCard);
      }
      if (__isset.raidEffectCard) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RaidEffectCard: ");
        __sb.Append(RaidEffectCard);
      }
      if (BlockInputs != null && __isset.blockInputs) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BlockInputs: ");
        __sb.Append(BlockInputs);
      }
      if (__isset.actionOnStart) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ActionOnStart: ");
        __sb.Append(ActionOnStart);
      }
      if (__isset.actionOnComplete) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ActionOnComplete: ");
        __sb.Append(ActionOnComplete);
      }
      if (__isset.graveyardGem) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GraveyardGem: ");
        __sb.Append(GraveyardGem);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
