using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Service
{
  [Serializable]
  public class TutorialInfo : TBase
  {
    private List<string> _completedContextualTutorials;
    private bool _completedMenuTutorialFTUE;
    private bool _claimedFirstBoosterPack;
    private bool _completedNissaTrials;
    private bool _completedDeckBuildingFTUE;
    private bool _completedDuplicateCardsFTUE;
    private bool _completedThemedDeckFTUE;
    private bool _completedBFZStoryModeTutorial;
    private bool _unlockedBFZ;
    private bool _viewedEventsUnlock;

    public List<string> CompletedContextualTutorials
    {
      get
      {
        return _completedContextualTutorials;
      }
      set
      {
        __isset.completedContextualTutorials = true;
        this._completedContextualTutorials = value;
      }
    }

    public bool CompletedMenuTutorialFTUE
    {
      get
      {
        return _completedMenuTutorialFTUE;
      }
      set
      {
        __isset.completedMenuTutorialFTUE = true;
        this._completedMenuTutorialFTUE = value;
      }
    }

    public bool ClaimedFirstBoosterPack
    {
      get
      {
        return _claimedFirstBoosterPack;
      }
      set
      {
        __isset.claimedFirstBoosterPack = true;
        this._claimedFirstBoosterPack = value;
      }
    }

    public bool CompletedNissaTrials
    {
      get
      {
        return _completedNissaTrials;
      }
      set
      {
        __isset.completedNissaTrials = true;
        this._completedNissaTrials = value;
      }
    }

    public bool CompletedDeckBuildingFTUE
    {
      get
      {
        return _completedDeckBuildingFTUE;
      }
      set
      {
        __isset.completedDeckBuildingFTUE = true;
        this._completedDeckBuildingFTUE = value;
      }
    }

    public bool CompletedDuplicateCardsFTUE
    {
      get
      {
        return _completedDuplicateCardsFTUE;
      }
      set
      {
        __isset.completedDuplicateCardsFTUE = true;
        this._completedDuplicateCardsFTUE = value;
      }
    }

    public bool CompletedThemedDeckFTUE
    {
      get
      {
        return _completedThemedDeckFTUE;
      }
      set
      {
        __isset.completedThemedDeckFTUE = true;
        this._completedThemedDeckFTUE = value;
      }
    }

    public bool CompletedBFZStoryModeTutorial
    {
      get
      {
        return _completedBFZStoryModeTutorial;
      }
      set
      {
        __isset.completedBFZStoryModeTutorial = true;
        this._completedBFZStoryModeTutorial = value;
      }
    }

    public bool UnlockedBFZ
    {
      get
      {
        return _unlockedBFZ;
      }
      set
      {
        __isset.unlockedBFZ = true;
        this._unlockedBFZ = value;
      }
    }

    public bool ViewedEventsUnlock
    {
      get
      {
        return _viewedEventsUnlock;
      }
      set
      {
        __isset.viewedEventsUnlock = true;
        this._viewedEventsUnlock = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool completedContextualTutorials;
      public bool completedMenuTutorialFTUE;
      public bool claimedFirstBoosterPack;
      public bool completedNissaTrials;
      public bool completedDeckBuildingFTUE;
      public bool completedDuplicateCardsFTUE;
      public bool completedThemedDeckFTUE;
      public bool completedBFZStoryModeTutorial;
      public bool unlockedBFZ;
      public bool viewedEventsUnlock;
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
            if (field.Type == TType.List) {
              {
                CompletedContextualTutorials = new List<string>();
                TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  string _elem2;
                  _elem2 = iprot.ReadString();
                  CompletedContextualTutorials.Add(_elem2);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Bool) {
              CompletedMenuTutorialFTUE = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Bool) {
              ClaimedFirstBoosterPack = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Bool) {
              CompletedNissaTrials = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Bool) {
              CompletedDeckBuildingFTUE = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Bool) {
              CompletedDuplicateCardsFTUE = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Bool) {
              CompletedThemedDeckFTUE = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.Bool) {
              CompletedBFZStoryModeTutorial = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.Bool) {
              UnlockedBFZ = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.Bool) {
              ViewedEventsUnlock = iprot.ReadBool();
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
      TStruct struc = new TStruct("TutorialInfo");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (CompletedContextualTutorials != null && (__isset.completedContextualTutorials || forceIsSet)) {
        field.Name = "completedContextualTutorials";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, CompletedContextualTutorials.Count));
          foreach (string _iter3 in CompletedContextualTutorials)
          {
            oprot.WriteString(_iter3);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.completedMenuTutorialFTUE || forceIsSet) {
        field.Name = "completedMenuTutorialFTUE";
        field.Type = TType.Bool;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(CompletedMenuTutorialFTUE);
        oprot.WriteFieldEnd();
      }
      if (__isset.claimedFirstBoosterPack || forceIsSet) {
        field.Name = "claimedFirstBoosterPack";
        field.Type = TType.Bool;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(ClaimedFirstBoosterPack);
        oprot.WriteFieldEnd();
      }
      if (__isset.completedNissaTrials || forceIsSet) {
        field.Name = "completedNissaTrials";
        field.Type = TType.Bool;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(CompletedNissaTrials);
        oprot.WriteFieldEnd();
      }
      if (__isset.completedDeckBuildingFTUE || forceIsSet) {
        field.Name = "completedDeckBuildingFTUE";
        field.Type = TType.Bool;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(CompletedDeckBuildingFTUE);
        oprot.WriteFieldEnd();
      }
      if (__isset.completedDuplicateCardsFTUE || forceIsSet) {
        field.Name = "completedDuplicateCardsFTUE";
        field.Type = TType.Bool;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(CompletedDuplicateCardsFTUE);
        oprot.WriteFieldEnd();
      }
      if (__isset.completedThemedDeckFTUE || forceIsSet) {
        field.Name = "completedThemedDeckFTUE";
        field.Type = TType.Bool;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(CompletedThemedDeckFTUE);
        oprot.WriteFieldEnd();
      }
      if (__isset.completedBFZStoryModeTutorial || forceIsSet) {
        field.Name = "completedBFZStoryModeTutorial";
        field.Type = TType.Bool;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(CompletedBFZStoryModeTutorial);
        oprot.WriteFieldEnd();
      }
      if (__isset.unlockedBFZ || forceIsSet) {
        field.Name = "unlockedBFZ";
        field.Type = TType.Bool;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(UnlockedBFZ);
        oprot.WriteFieldEnd();
      }
      if (__isset.viewedEventsUnlock || forceIsSet) {
        field.Name = "viewedEventsUnlock";
        field.Type = TType.Bool;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(ViewedEventsUnlock);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("TutorialInfo(");
      bool __first = true;
      if (CompletedContextualTutorials != null && __isset.completedContextualTutorials) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CompletedContextualTutorials: ");
        __sb.Append(CompletedContextualTutorials);
      }
      if (__isset.completedMenuTutorialFTUE) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CompletedMenuTutorialFTUE: ");
        __sb.Append(CompletedMenuTutorialFTUE);
      }
      if (__isset.claimedFirstBoosterPack) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ClaimedFirstBoosterPack: ");
        __sb.Append(ClaimedFirstBoosterPack);
      }
      if (__isset.completedNissaTrials) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CompletedNissaTrials: ");
        __sb.Append(CompletedNissaTrials);
      }
      if (__isset.completedDeckBuildingFTUE) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CompletedDeckBuildingFTUE: ");
        __sb.Append(CompletedDeckBuildingFTUE);
      }
      if (__isset.completedDuplicateCardsFTUE) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CompletedDuplicateCardsFTUE: ");
        __sb.Append(CompletedDuplicateCardsFTUE);
      }
      if (__isset.completedThemedDeckFTUE) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CompletedThemedDeckFTUE: ");
        __sb.Append(CompletedThemedDeckFTUE);
      }
      if (__isset.completedBFZStoryModeTutorial) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CompletedBFZStoryModeTutorial: ");
        __sb.Append(CompletedBFZStoryModeTutorial);
      }
      if (__isset.unlockedBFZ) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UnlockedBFZ: ");
        __sb.Append(UnlockedBFZ);
      }
      if (__isset.viewedEventsUnlock) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ViewedEventsUnlock: ");
        __sb.Append(ViewedEventsUnlock);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
