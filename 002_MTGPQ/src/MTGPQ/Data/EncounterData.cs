namespace MTGPQ.Data
{
  [System.Serializable]
  public class EncounterData : Thrift.Protocol.TBase, IComponent, Thrift.Protocol.TAbstractBase
  {
    private string _id;
    private string _name;
    private PlaneswalkerInfo _planeswalker;
    private DeckInfo _deck;
    private string _environment;
    private System.Collections.Generic.List<string> _objectivesRef;
    private System.Collections.Generic.List<string> _specialRulesRef;
    private System.Collections.Generic.List<string> _tutorialEventsRef;
    private bool _isTutorial;
    private bool _doNotRepeatTutorial;
    private bool _doNotConsiderPlaneswalker;
    private bool _defaultUnlocked;
    private System.Collections.Generic.List<EncounterUnlock> _encounterUnlocks;
    private string _vanguardAbilityResolver;
    private int _level;
    private System.Collections.Generic.List<string> _localizedParams;
    private string _rewardsOnLostRef;

    public Isset __isset;

    public EncounterData()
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

    public string Name
    {
      get
      {
        return _name;
      }
      set
      {
        __isset.name = true;
        this._name = value;
      }
    }

    public PlaneswalkerInfo Planeswalker
    {
      get
      {
        return _planeswalker;
      }
      set
      {
        __isset.planeswalker = true;
        this._planeswalker = value;
      }
    }

    public DeckInfo Deck
    {
      get
      {
        return _deck;
      }
      set
      {
        __isset.deck = true;
        this._deck = value;
      }
    }

    public string Environment
    {
      get
      {
        return _environment;
      }
      set
      {
        __isset.environment = true;
        this._environment = value;
      }
    }

    public System.Collections.Generic.List<string> ObjectivesRef
    {
      get
      {
        return _objectivesRef;
      }
      set
      {
        __isset.objectivesRef = true;
        this._objectivesRef = value;
      }
    }

    public System.Collections.Generic.List<string> SpecialRulesRef
    {
      get
      {
        return _specialRulesRef;
      }
      set
      {
        __isset.specialRulesRef = true;
        this._specialRulesRef = value;
      }
    }

    public System.Collections.Generic.List<string> TutorialEventsRef
    {
      get
      {
        return _tutorialEventsRef;
      }
      set
      {
        __isset.tutorialEventsRef = true;
        this._tutorialEventsRef = value;
      }
    }

    public bool IsTutorial
    {
      get
      {
        return _isTutorial;
      }
      set
      {
        __isset.isTutorial = true;
        this._isTutorial = value;
      }
    }

    public bool DoNotRepeatTutorial
    {
      get
      {
        return _doNotRepeatTutorial;
      }
      set
      {
        __isset.doNotRepeatTutorial = true;
        this._doNotRepeatTutorial = value;
      }
    }

    public bool DoNotConsiderPlaneswalker
    {
      get
      {
        return _doNotConsiderPlaneswalker;
      }
      set
      {
        __isset.doNotConsiderPlaneswalker = true;
        this._doNotConsiderPlaneswalker = value;
      }
    }

    public bool DefaultUnlocked
    {
      get
      {
        return _defaultUnlocked;
      }
      set
      {
        __isset.defaultUnlocked = true;
        this._defaultUnlocked = value;
      }
    }

    public System.Collections.Generic.List<EncounterUnlock> EncounterUnlocks
    {
      get
      {
        return _encounterUnlocks;
      }
      set
      {
        __isset.encounterUnlocks = true;
        this._encounterUnlocks = value;
      }
    }

    public string VanguardAbilityResolver
    {
      get
      {
        return _vanguardAbilityResolver;
      }
      set
      {
        __isset.vanguardAbilityResolver = true;
        this._vanguardAbilityResolver = value;
      }
    }

    // The level shown for the encounter's opponent
    public int Level
    {
      get
      {
        return _level;
      }
      set
      {
        __isset.level = true;
        this._level = value;
      }
    }

    // The values put in the encounter's localized name
    public System.Collections.Generic.List<string> LocalizedParams
    {
      get
      {
        return _localizedParams;
      }
      set
      {
        __isset.localizedParams = true;
        this._localizedParams = value;
      }
    }

    // The rewards the player gets for a fight of the encounter lost (a RewardsData of the encounter's entity)
    public string RewardsOnLostRef
    {
      get
      {
        return _rewardsOnLostRef;
      }
      set
      {
        __isset.rewardsOnLostRef = true;
        this._rewardsOnLostRef = value;
      }
    }

    [System.Serializable]
    public struct Isset
    {
      public bool id;
      public bool name;
      public bool planeswalker;
      public bool deck;
      public bool environment;
      public bool objectivesRef;
      public bool specialRulesRef;
      public bool tutorialEventsRef;
      public bool isTutorial;
      public bool doNotRepeatTutorial;
      public bool doNotConsiderPlaneswalker;
      public bool defaultUnlocked;
      public bool encounterUnlocks;
      public bool vanguardAbilityResolver;
      public bool level;
      public bool localizedParams;
      public bool rewardsOnLostRef;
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
              Name = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Planeswalker = new PlaneswalkerInfo();
              Planeswalker.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Deck = new DeckInfo();
              Deck.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.String) {
              Environment = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                ObjectivesRef = new System.Collections.Generic.List<string>();
                Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  string _elem2;
                  _elem2 = iprot.ReadString();
                  ObjectivesRef.Add(_elem2);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                SpecialRulesRef = new System.Collections.Generic.List<string>();
                Thrift.Protocol.TList _list3 = iprot.ReadListBegin();
                for( int _i4 = 0; _i4 < _list3.Count; ++_i4)
                {
                  string _elem5;
                  _elem5 = iprot.ReadString();
                  SpecialRulesRef.Add(_elem5);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                TutorialEventsRef = new System.Collections.Generic.List<string>();
                Thrift.Protocol.TList _list6 = iprot.ReadListBegin();
                for( int _i7 = 0; _i7 < _list6.Count; ++_i7)
                {
                  string _elem8;
                  _elem8 = iprot.ReadString();
                  TutorialEventsRef.Add(_elem8);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              IsTutorial = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              DoNotRepeatTutorial = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              DoNotConsiderPlaneswalker = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              DefaultUnlocked = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                EncounterUnlocks = new System.Collections.Generic.List<EncounterUnlock>();
                Thrift.Protocol.TList _list9 = iprot.ReadListBegin();
                for( int _i10 = 0; _i10 < _list9.Count; ++_i10)
                {
                  EncounterUnlock _elem11;
                  _elem11 = new EncounterUnlock();
                  _elem11.Read(iprot);
                  EncounterUnlocks.Add(_elem11);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == Thrift.Protocol.TType.String) {
              VanguardAbilityResolver = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Level = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                LocalizedParams = new System.Collections.Generic.List<string>();
                Thrift.Protocol.TList _list16 = iprot.ReadListBegin();
                for( int _i17 = 0; _i17 < _list16.Count; ++_i17)
                {
                  string _elem18;
                  _elem18 = iprot.ReadString();
                  LocalizedParams.Add(_elem18);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == Thrift.Protocol.TType.String) {
              RewardsOnLostRef = iprot.ReadString();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("EncounterData");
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
      if (Name != null && (__isset.name || forceIsSet))
      {
        field.Name = "name";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Name);
        oprot.WriteFieldEnd();
      }
      if (Planeswalker != null && (__isset.planeswalker || forceIsSet))
      {
        field.Name = "planeswalker";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        Planeswalker.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Deck != null && (__isset.deck || forceIsSet))
      {
        field.Name = "deck";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        Deck.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Environment != null && (__isset.environment || forceIsSet))
      {
        field.Name = "environment";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Environment);
        oprot.WriteFieldEnd();
      }
      if (ObjectivesRef != null && (__isset.objectivesRef || forceIsSet))
      {
        field.Name = "objectivesRef";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.String, ObjectivesRef.Count));
          foreach (string _iter12 in ObjectivesRef)
          {
            oprot.WriteString(_iter12);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (SpecialRulesRef != null && (__isset.specialRulesRef || forceIsSet))
      {
        field.Name = "specialRulesRef";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.String, SpecialRulesRef.Count));
          foreach (string _iter13 in SpecialRulesRef)
          {
            oprot.WriteString(_iter13);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (TutorialEventsRef != null && (__isset.tutorialEventsRef || forceIsSet))
      {
        field.Name = "tutorialEventsRef";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.String, TutorialEventsRef.Count));
          foreach (string _iter14 in TutorialEventsRef)
          {
            oprot.WriteString(_iter14);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.isTutorial || forceIsSet)
      {
        field.Name = "isTutorial";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(IsTutorial);
        oprot.WriteFieldEnd();
      }
      if (__isset.doNotRepeatTutorial || forceIsSet)
      {
        field.Name = "doNotRepeatTutorial";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(DoNotRepeatTutorial);
        oprot.WriteFieldEnd();
      }
      if (__isset.doNotConsiderPlaneswalker || forceIsSet)
      {
        field.Name = "doNotConsiderPlaneswalker";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(DoNotConsiderPlaneswalker);
        oprot.WriteFieldEnd();
      }
      if (__isset.defaultUnlocked || forceIsSet)
      {
        field.Name = "defaultUnlocked";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(DefaultUnlocked);
        oprot.WriteFieldEnd();
      }
      if (EncounterUnlocks != null && (__isset.encounterUnlocks || forceIsSet))
      {
        field.Name = "encounterUnlocks";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, EncounterUnlocks.Count));
          foreach (EncounterUnlock _iter15 in EncounterUnlocks)
          {
            _iter15.Write(oprot, false);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (VanguardAbilityResolver != null && (__isset.vanguardAbilityResolver || forceIsSet))
      {
        field.Name = "vanguardAbilityResolver";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(VanguardAbilityResolver);
        oprot.WriteFieldEnd();
      }
      if (__isset.level || forceIsSet)
      {
        field.Name = "level";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Level);
        oprot.WriteFieldEnd();
      }
      if (LocalizedParams != null && (__isset.localizedParams || forceIsSet))
      {
        field.Name = "localizedParams";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.String, LocalizedParams.Count));
          foreach (string _iter19 in LocalizedParams)
          {
            oprot.WriteString(_iter19);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (RewardsOnLostRef != null && (__isset.rewardsOnLostRef || forceIsSet))
      {
        field.Name = "rewardsOnLostRef";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 17;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(RewardsOnLostRef);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("EncounterData(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (Name != null && __isset.name) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Name: ");
        __sb.Append(Name);
      }
      if (Planeswalker != null && __isset.planeswalker) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Planeswalker: ");
        __sb.Append(Planeswalker== null ? "<null>" : Planeswalker.ToString());
      }
      if (Deck != null && __isset.deck) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Deck: ");
        __sb.Append(Deck== null ? "<null>" : Deck.ToString());
      }
      if (Environment != null && __isset.environment) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Environment: ");
        __sb.Append(Environment);
      }
      if (ObjectivesRef != null && __isset.objectivesRef) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ObjectivesRef: ");
        __sb.Append(ObjectivesRef);
      }
      if (SpecialRulesRef != null && __isset.specialRulesRef) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SpecialRulesRef: ");
        __sb.Append(SpecialRulesRef);
      }
      if (TutorialEventsRef != null && __isset.tutorialEventsRef) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TutorialEventsRef: ");
        __sb.Append(TutorialEventsRef);
      }
      if (__isset.isTutorial) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("IsTutorial: ");
        __sb.Append(IsTutorial);
      }
      if (__isset.doNotRepeatTutorial) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DoNotRepeatTutorial: ");
        __sb.Append(DoNotRepeatTutorial);
      }
      if (__isset.doNotConsiderPlaneswalker) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DoNotConsiderPlaneswalker: ");
        __sb.Append(DoNotConsiderPlaneswalker);
      }
      if (__isset.defaultUnlocked) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DefaultUnlocked: ");
        __sb.Append(DefaultUnlocked);
      }
      if (EncounterUnlocks != null && __isset.encounterUnlocks) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EncounterUnlocks: ");
        __sb.Append(EncounterUnlocks);
      }
      if (VanguardAbilityResolver != null && __isset.vanguardAbilityResolver) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("VanguardAbilityResolver: ");
        __sb.Append(VanguardAbilityResolver);
      }
      if (__isset.level) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Level: ");
        __sb.Append(Level);
      }
      if (LocalizedParams != null && __isset.localizedParams) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LocalizedParams: ");
        __sb.Append(LocalizedParams);
      }
      if (RewardsOnLostRef != null && __isset.rewardsOnLostRef) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RewardsOnLostRef: ");
        __sb.Append(RewardsOnLostRef);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
