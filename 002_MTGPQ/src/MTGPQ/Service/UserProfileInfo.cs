using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using MTGPQ.Data;

namespace MTGPQ.Service
{
  [Serializable]
  public class UserProfileInfo : TBase
  {
    private CurrencyInfo _currency;
    private ProgressionInfo _progression;
    private PurchaseHistory _purchaseHistory;
    private int _dailyRewardIndex;
    private long _dailyRewardLastClaimed;
    private double _createdAt;
    private int _usedPotions;
    private int _maxPotions;
    private long _usedPotionsTimestamp;
    private bool _purchasedStarterPack;
    private int _colorMasteryRed;
    private int _colorMasteryBlue;
    private int _colorMasteryGreen;
    private int _colorMasteryBlack;
    private int _colorMasteryWhite;
    private bool _tester;
    private bool _cheater;
    private string _referralCode;
    private string _referrerId;
    private string _primaryReferrerId;
    private int _rewardedInviteCount;
    private bool _acceptedAgreement;
    private List<PlayerSegmentTagData> _playerSegmentTags;
    private PlayerCustomData _playerCustomData;
    private PlayerMetaData _playerMetaData;
    private PlayerRestrictionData _restrictions;

    public CurrencyInfo Currency
    {
      get
      {
        return _currency;
      }
      set
      {
        __isset.currency = true;
        this._currency = value;
      }
    }

    public ProgressionInfo Progression
    {
      get
      {
        return _progression;
      }
      set
      {
        __isset.progression = true;
        this._progression = value;
      }
    }

    public PurchaseHistory PurchaseHistory
    {
      get
      {
        return _purchaseHistory;
      }
      set
      {
        __isset.purchaseHistory = true;
        this._purchaseHistory = value;
      }
    }

    public int DailyRewardIndex
    {
      get
      {
        return _dailyRewardIndex;
      }
      set
      {
        __isset.dailyRewardIndex = true;
        this._dailyRewardIndex = value;
      }
    }

    public long DailyRewardLastClaimed
    {
      get
      {
        return _dailyRewardLastClaimed;
      }
      set
      {
        __isset.dailyRewardLastClaimed = true;
        this._dailyRewardLastClaimed = value;
      }
    }

    public double CreatedAt
    {
      get
      {
        return _createdAt;
      }
      set
      {
        __isset.createdAt = true;
        this._createdAt = value;
      }
    }

    public int UsedPotions
    {
      get
      {
        return _usedPotions;
      }
      set
      {
        __isset.usedPotions = true;
        this._usedPotions = value;
      }
    }

    public int MaxPotions
    {
      get
      {
        return _maxPotions;
      }
      set
      {
        __isset.maxPotions = true;
        this._maxPotions = value;
      }
    }

    public long UsedPotionsTimestamp
    {
      get
      {
        return _usedPotionsTimestamp;
      }
      set
      {
        __isset.usedPotionsTimestamp = true;
        this._usedPotionsTimestamp = value;
      }
    }

    public bool PurchasedStarterPack
    {
      get
      {
        return _purchasedStarterPack;
      }
      set
      {
        __isset.purchasedStarterPack = true;
        this._purchasedStarterPack = value;
      }
    }

    public int ColorMasteryRed
    {
      get
      {
        return _colorMasteryRed;
      }
      set
      {
        __isset.colorMasteryRed = true;
        this._colorMasteryRed = value;
      }
    }

    public int ColorMasteryBlue
    {
      get
      {
        return _colorMasteryBlue;
      }
      set
      {
        __isset.colorMasteryBlue = true;
        this._colorMasteryBlue = value;
      }
    }

    public int ColorMasteryGreen
    {
      get
      {
        return _colorMasteryGreen;
      }
      set
      {
        __isset.colorMasteryGreen = true;
        this._colorMasteryGreen = value;
      }
    }

    public int ColorMasteryBlack
    {
      get
      {
        return _colorMasteryBlack;
      }
      set
      {
        __isset.colorMasteryBlack = true;
        this._colorMasteryBlack = value;
      }
    }

    public int ColorMasteryWhite
    {
      get
      {
        return _colorMasteryWhite;
      }
      set
      {
        __isset.colorMasteryWhite = true;
        this._colorMasteryWhite = value;
      }
    }

    public bool Tester
    {
      get
      {
        return _tester;
      }
      set
      {
        __isset.tester = true;
        this._tester = value;
      }
    }

    public bool Cheater
    {
      get
      {
        return _cheater;
      }
      set
      {
        __isset.cheater = true;
        this._cheater = value;
      }
    }

    public string ReferralCode
    {
      get
      {
        return _referralCode;
      }
      set
      {
        __isset.referralCode = true;
        this._referralCode = value;
      }
    }

    public string ReferrerId
    {
      get
      {
        return _referrerId;
      }
      set
      {
        __isset.referrerId = true;
        this._referrerId = value;
      }
    }

    public string PrimaryReferrerId
    {
      get
      {
        return _primaryReferrerId;
      }
      set
      {
        __isset.primaryReferrerId = true;
        this._primaryReferrerId = value;
      }
    }

    public int RewardedInviteCount
    {
      get
      {
        return _rewardedInviteCount;
      }
      set
      {
        __isset.rewardedInviteCount = true;
        this._rewardedInviteCount = value;
      }
    }

    public bool AcceptedAgreement
    {
      get
      {
        return _acceptedAgreement;
      }
      set
      {
        __isset.acceptedAgreement = true;
        this._acceptedAgreement = value;
      }
    }

    public List<PlayerSegmentTagData> PlayerSegmentTags
    {
      get
      {
        return _playerSegmentTags;
      }
      set
      {
        __isset.playerSegmentTags = true;
        this._playerSegmentTags = value;
      }
    }

    public PlayerCustomData PlayerCustomData
    {
      get
      {
        return _playerCustomData;
      }
      set
      {
        __isset.playerCustomData = true;
        this._playerCustomData = value;
      }
    }

    public PlayerMetaData PlayerMetaData
    {
      get
      {
        return _playerMetaData;
      }
      set
      {
        __isset.playerMetaData = true;
        this._playerMetaData = value;
      }
    }

    public PlayerRestrictionData Restrictions
    {
      get
      {
        return _restrictions;
      }
      set
      {
        __isset.restrictions = true;
        this._restrictions = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool currency;
      public bool progression;
      public bool purchaseHistory;
      public bool dailyRewardIndex;
      public bool dailyRewardLastClaimed;
      public bool createdAt;
      public bool usedPotions;
      public bool maxPotions;
      public bool usedPotionsTimestamp;
      public bool purchasedStarterPack;
      public bool colorMasteryRed;
      public bool colorMasteryBlue;
      public bool colorMasteryGreen;
      public bool colorMasteryBlack;
      public bool colorMasteryWhite;
      public bool tester;
      public bool cheater;
      public bool referralCode;
      public bool referrerId;
      public bool primaryReferrerId;
      public bool rewardedInviteCount;
      public bool acceptedAgreement;
      public bool playerSegmentTags;
      public bool playerCustomData;
      public bool playerMetaData;
      public bool restrictions;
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
              Currency = new CurrencyInfo();
              Currency.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              Progression = new ProgressionInfo();
              Progression.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              PurchaseHistory = new PurchaseHistory();
              PurchaseHistory.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              DailyRewardIndex = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I64) {
              DailyRewardLastClaimed = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Double) {
              CreatedAt = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32) {
              UsedPotions = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.I32) {
              MaxPotions = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.I64) {
              UsedPotionsTimestamp = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.Bool) {
              PurchasedStarterPack = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.I32) {
              ColorMasteryRed = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.I32) {
              ColorMasteryBlue = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.I32) {
              ColorMasteryGreen = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.I32) {
              ColorMasteryBlack = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == TType.I32) {
              ColorMasteryWhite = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == TType.Bool) {
              Tester = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == TType.Bool) {
              Cheater = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            if (field.Type == TType.String) {
              ReferralCode = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 19:
            if (field.Type == TType.String) {
              ReferrerId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 20:
            if (field.Type == TType.String) {
              PrimaryReferrerId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 21:
            if (field.Type == TType.I32) {
              RewardedInviteCount = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 22:
            if (field.Type == TType.Bool) {
              AcceptedAgreement = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 23:
            if (field.Type == TType.List) {
              {
                PlayerSegmentTags = new List<PlayerSegmentTagData>();
                TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  PlayerSegmentTagData _elem2;
                  _elem2 = new PlayerSegmentTagData();
                  _elem2.Read(iprot);
                  PlayerSegmentTags.Add(_elem2);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 24:
            if (field.Type == TType.Struct) {
              PlayerCustomData = new PlayerCustomData();
              PlayerCustomData.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 25:
            if (field.Type == TType.Struct) {
              PlayerMetaData = new PlayerMetaData();
              PlayerMetaData.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 26:
            if (field.Type == TType.Struct) {
              Restrictions = new PlayerRestrictionData();
              Restrictions.Read(iprot);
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
      TStruct struc = new TStruct("UserProfileInfo");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Currency != null && (__isset.currency || forceIsSet)) {
        field.Name = "currency";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Currency.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Progression != null && (__isset.progression || forceIsSet)) {
        field.Name = "progression";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Progression.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (PurchaseHistory != null && (__isset.purchaseHistory || forceIsSet)) {
        field.Name = "purchaseHistory";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        PurchaseHistory.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.dailyRewardIndex || forceIsSet) {
        field.Name = "dailyRewardIndex";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(DailyRewardIndex);
        oprot.WriteFieldEnd();
      }
      if (__isset.dailyRewardLastClaimed || forceIsSet) {
        field.Name = "dailyRewardLastClaimed";
        field.Type = TType.I64;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(DailyRewardLastClaimed);
        oprot.WriteFieldEnd();
      }
      if (__isset.createdAt || forceIsSet) {
        field.Name = "createdAt";
        field.Type = TType.Double;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(CreatedAt);
        oprot.WriteFieldEnd();
      }
      if (__isset.usedPotions || forceIsSet) {
        field.Name = "usedPotions";
        field.Type = TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(UsedPotions);
        oprot.WriteFieldEnd();
      }
      if (__isset.maxPotions || forceIsSet) {
        field.Name = "maxPotions";
        field.Type = TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(MaxPotions);
        oprot.WriteFieldEnd();
      }
      if (__isset.usedPotionsTimestamp || forceIsSet) {
        field.Name = "usedPotionsTimestamp";
        field.Type = TType.I64;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(UsedPotionsTimestamp);
        oprot.WriteFieldEnd();
      }
      if (__isset.purchasedStarterPack || forceIsSet) {
        field.Name = "purchasedStarterPack";
        field.Type = TType.Bool;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(PurchasedStarterPack);
        oprot.WriteFieldEnd();
      }
      if (__isset.colorMasteryRed || forceIsSet) {
        field.Name = "colorMasteryRed";
        field.Type = TType.I32;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ColorMasteryRed);
        oprot.WriteFieldEnd();
      }
      if (__isset.colorMasteryBlue || forceIsSet) {
        field.Name = "colorMasteryBlue";
        field.Type = TType.I32;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ColorMasteryBlue);
        oprot.WriteFieldEnd();
      }
      if (__isset.colorMasteryGreen || forceIsSet) {
        field.Name = "colorMasteryGreen";
        field.Type = TType.I32;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ColorMasteryGreen);
        oprot.WriteFieldEnd();
      }
      if (__isset.colorMasteryBlack || forceIsSet) {
        field.Name = "colorMasteryBlack";
        field.Type = TType.I32;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ColorMasteryBlack);
        oprot.WriteFieldEnd();
      }
      if (__isset.colorMasteryWhite || forceIsSet) {
        field.Name = "colorMasteryWhite";
        field.Type = TType.I32;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ColorMasteryWhite);
        oprot.WriteFieldEnd();
      }
      if (__isset.tester || forceIsSet) {
        field.Name = "tester";
        field.Type = TType.Bool;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Tester);
        oprot.WriteFieldEnd();
      }
      if (__isset.cheater || forceIsSet) {
        field.Name = "cheater";
        field.Type = TType.Bool;
        field.ID = 17;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Cheater);
        oprot.WriteFieldEnd();
      }
      if (ReferralCode != null && (__isset.referralCode || forceIsSet)) {
        field.Name = "referralCode";
        field.Type = TType.String;
        field.ID = 18;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ReferralCode);
        oprot.WriteFieldEnd();
      }
      if (ReferrerId != null && (__isset.referrerId || forceIsSet)) {
        field.Name = "referrerId";
        field.Type = TType.String;
        field.ID = 19;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ReferrerId);
        oprot.WriteFieldEnd();
      }
      if (PrimaryReferrerId != null && (__isset.primaryReferrerId || forceIsSet)) {
        field.Name = "primaryReferrerId";
        field.Type = TType.String;
        field.ID = 20;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(PrimaryReferrerId);
        oprot.WriteFieldEnd();
      }
      if (__isset.rewardedInviteCount || forceIsSet) {
        field.Name = "rewardedInviteCount";
        field.Type = TType.I32;
        field.ID = 21;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RewardedInviteCount);
        oprot.WriteFieldEnd();
      }
      if (__isset.acceptedAgreement || forceIsSet) {
        field.Name = "acceptedAgreement";
        field.Type = TType.Bool;
        field.ID = 22;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(AcceptedAgreement);
        oprot.WriteFieldEnd();
      }
      if (PlayerSegmentTags != null && (__isset.playerSegmentTags || forceIsSet)) {
        field.Name = "playerSegmentTags";
        field.Type = TType.List;
        field.ID = 23;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, PlayerSegmentTags.Count));
          foreach (PlayerSegmentTagData _iter3 in PlayerSegmentTags)
          {
            _iter3.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (PlayerCustomData != null && (__isset.playerCustomData || forceIsSet)) {
        field.Name = "playerCustomData";
        field.Type = TType.Struct;
        field.ID = 24;
        oprot.WriteFieldBegin(field);
        PlayerCustomData.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (PlayerMetaData != null && (__isset.playerMetaData || forceIsSet)) {
        field.Name = "playerMetaData";
        field.Type = TType.Struct;
        field.ID = 25;
        oprot.WriteFieldBegin(field);
        PlayerMetaData.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Restrictions != null && (__isset.restrictions || forceIsSet)) {
        field.Name = "restrictions";
        field.Type = TType.Struct;
        field.ID = 26;
        oprot.WriteFieldBegin(field);
        Restrictions.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("UserProfileInfo(");
      bool __first = true;
      if (Currency != null && __isset.currency) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Currency: ");
        __sb.Append(Currency== null ? "<null>" : Currency.ToString());
      }
      if (Progression != null && __isset.progression) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Progression: ");
        __sb.Append(Progression== null ? "<null>" : Progression.ToString());
      }
      if (PurchaseHistory != null && __isset.purchaseHistory) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PurchaseHistory: ");
        __sb.Append(PurchaseHistory== null ? "<null>" : PurchaseHistory.ToString());
      }
      if (__isset.dailyRewardIndex) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DailyRewardIndex: ");
        __sb.Append(DailyRewardIndex);
      }
      if (__isset.dailyRewardLastClaimed) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DailyRewardLastClaimed: ");
        __sb.Append(DailyRewardLastClaimed);
      }
      if (__isset.createdAt) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CreatedAt: ");
        __sb.Append(CreatedAt);
      }
      if (__isset.usedPotions) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UsedPotions: ");
        __sb.Append(UsedPotions);
      }
      if (__isset.maxPotions) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MaxPotions: ");
        __sb.Append(MaxPotions);
      }
      if (__isset.usedPotionsTimestamp) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UsedPotionsTimestamp: ");
        __sb.Append(UsedPotionsTimestamp);
      }
      if (__isset.purchasedStarterPack) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PurchasedStarterPack: ");
        __sb.Append(PurchasedStarterPack);
      }
      if (__isset.colorMasteryRed) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ColorMasteryRed: ");
        __sb.Append(ColorMasteryRed);
      }
      if (__isset.colorMasteryBlue) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ColorMasteryBlue: ");
        __sb.Append(ColorMasteryBlue);
      }
      if (__isset.colorMasteryGreen) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ColorMasteryGreen: ");
        __sb.Append(ColorMasteryGreen);
      }
      if (__isset.colorMasteryBlack) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ColorMasteryBlack: ");
        __sb.Append(ColorMasteryBlack);
      }
      if (__isset.colorMasteryWhite) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ColorMasteryWhite: ");
        __sb.Append(ColorMasteryWhite);
      }
      if (__isset.tester) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Tester: ");
        __sb.Append(Tester);
      }
      if (__isset.cheater) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Cheater: ");
        __sb.Append(Cheater);
      }
      if (ReferralCode != null && __isset.referralCode) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ReferralCode: ");
        __sb.Append(ReferralCode);
      }
      if (ReferrerId != null && __isset.referrerId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ReferrerId: ");
        __sb.Append(ReferrerId);
      }
      if (PrimaryReferrerId != null && __isset.primaryReferrerId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PrimaryReferrerId: ");
        __sb.Append(PrimaryReferrerId);
      }
      if (__isset.rewardedInviteCount) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RewardedInviteCount: ");
        __sb.Append(RewardedInviteCount);
      }
      if (__isset.acceptedAgreement) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AcceptedAgreement: ");
        __sb.Append(AcceptedAgreement);
      }
      if (PlayerSegmentTags != null && __isset.playerSegmentTags) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PlayerSegmentTags: ");
        __sb.Append(PlayerSegmentTags);
      }
      if (PlayerCustomData != null && __isset.playerCustomData) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PlayerCustomData: ");
        __sb.Append(PlayerCustomData== null ? "<null>" : PlayerCustomData.ToString());
      }
      if (PlayerMetaData != null && __isset.playerMetaData) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PlayerMetaData: ");
        __sb.Append(PlayerMetaData== null ? "<null>" : PlayerMetaData.ToString());
      }
      if (Restrictions != null && __isset.restrictions) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Restrictions: ");
        __sb.Append(Restrictions== null ? "<null>" : Restrictions.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
