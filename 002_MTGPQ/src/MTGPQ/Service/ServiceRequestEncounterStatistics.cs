using System;
using System.Collections.Generic;
using System.Text;
using MTGPQ.Model;
using Thrift.Protocol;

namespace MTGPQ.Service
{
  // Body of the backend call that reports one encounter's statistics (LorrorioBackend.SendEncounterStatistics).
  [Serializable]
  public class ServiceRequestEncounterStatistics : TBase
  {
    private string _event_id;
    private string _player_id;
    private string _opponent_id;
    private bool _is_winner;
    private int _player_team;
    private List<string> _player_card_ids;
    private List<string> _opponent_card_ids;
    private int _num_rounds;
    private bool _abandoned;
    private string _player_planeswalker_static_id;
    private string _opponent_planeswalker_static_id;
    private int _player_planeswalker_level;
    private int _opponent_planeswalker_level;
    private int _player_tier;
    private GameStats _player_game_stats;
    private GameStats _opponent_game_stats;
    private bool _is_event_finished;

    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool event_id;
      public bool player_id;
      public bool opponent_id;
      public bool is_winner;
      public bool player_team;
      public bool player_card_ids;
      public bool opponent_card_ids;
      public bool num_rounds;
      public bool abandoned;
      public bool player_planeswalker_static_id;
      public bool opponent_planeswalker_static_id;
      public bool player_planeswalker_level;
      public bool opponent_planeswalker_level;
      public bool player_tier;
      public bool player_game_stats;
      public bool opponent_game_stats;
      public bool is_event_finished;
    }

    public ServiceRequestEncounterStatistics() {
    }

    public string Event_id {
      get {
        return _event_id;
      }
      set {
        __isset.event_id = true;
        this._event_id = value;
      }
    }

    public string Player_id {
      get {
        return _player_id;
      }
      set {
        __isset.player_id = true;
        this._player_id = value;
      }
    }

    public string Opponent_id {
      get {
        return _opponent_id;
      }
      set {
        __isset.opponent_id = true;
        this._opponent_id = value;
      }
    }

    public bool Is_winner {
      get {
        return _is_winner;
      }
      set {
        __isset.is_winner = true;
        this._is_winner = value;
      }
    }

    public int Player_team {
      get {
        return _player_team;
      }
      set {
        __isset.player_team = true;
        this._player_team = value;
      }
    }

    public List<string> Player_card_ids {
      get {
        return _player_card_ids;
      }
      set {
        __isset.player_card_ids = true;
        this._player_card_ids = value;
      }
    }

    public List<string> Opponent_card_ids {
      get {
        return _opponent_card_ids;
      }
      set {
        __isset.opponent_card_ids = true;
        this._opponent_card_ids = value;
      }
    }

    public int Num_rounds {
      get {
        return _num_rounds;
      }
      set {
        __isset.num_rounds = true;
        this._num_rounds = value;
      }
    }

    public bool Abandoned {
      get {
        return _abandoned;
      }
      set {
        __isset.abandoned = true;
        this._abandoned = value;
      }
    }

    public string Player_planeswalker_static_id {
      get {
        return _player_planeswalker_static_id;
      }
      set {
        __isset.player_planeswalker_static_id = true;
        this._player_planeswalker_static_id = value;
      }
    }

    public string Opponent_planeswalker_static_id {
      get {
        return _opponent_planeswalker_static_id;
      }
      set {
        __isset.opponent_planeswalker_static_id = true;
        this._opponent_planeswalker_static_id = value;
      }
    }

    public int Player_planeswalker_level {
      get {
        return _player_planeswalker_level;
      }
      set {
        __isset.player_planeswalker_level = true;
        this._player_planeswalker_level = value;
      }
    }

    public int Opponent_planeswalker_level {
      get {
        return _opponent_planeswalker_level;
      }
      set {
        __isset.opponent_planeswalker_level = true;
        this._opponent_planeswalker_level = value;
      }
    }

    public int Player_tier {
      get {
        return _player_tier;
      }
      set {
        __isset.player_tier = true;
        this._player_tier = value;
      }
    }

    public GameStats Player_game_stats {
      get {
        return _player_game_stats;
      }
      set {
        __isset.player_game_stats = true;
        this._player_game_stats = value;
      }
    }

    public GameStats Opponent_game_stats {
      get {
        return _opponent_game_stats;
      }
      set {
        __isset.opponent_game_stats = true;
        this._opponent_game_stats = value;
      }
    }

    public bool Is_event_finished {
      get {
        return _is_event_finished;
      }
      set {
        __isset.is_event_finished = true;
        this._is_event_finished = value;
      }
    }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) {
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.String) {
              Event_id = iprot.ReadString();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              Player_id = iprot.ReadString();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              Opponent_id = iprot.ReadString();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Bool) {
              Is_winner = iprot.ReadBool();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              Player_team = iprot.ReadI32();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.List) {
              Player_card_ids = new List<string>();
              TList _list6 = iprot.ReadListBegin();
              for (int _i6 = 0; _i6 < _list6.Count; ++_i6)
              {
                Player_card_ids.Add(iprot.ReadString());
              }
              iprot.ReadListEnd();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.List) {
              Opponent_card_ids = new List<string>();
              TList _list7 = iprot.ReadListBegin();
              for (int _i7 = 0; _i7 < _list7.Count; ++_i7)
              {
                Opponent_card_ids.Add(iprot.ReadString());
              }
              iprot.ReadListEnd();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.I32) {
              Num_rounds = iprot.ReadI32();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.Bool) {
              Abandoned = iprot.ReadBool();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.String) {
              Player_planeswalker_static_id = iprot.ReadString();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.String) {
              Opponent_planeswalker_static_id = iprot.ReadString();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.I32) {
              Player_planeswalker_level = iprot.ReadI32();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.I32) {
              Opponent_planeswalker_level = iprot.ReadI32();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.I32) {
              Player_tier = iprot.ReadI32();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == TType.Struct) {
              Player_game_stats = new GameStats();
              Player_game_stats.Read(iprot);
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == TType.Struct) {
              Opponent_game_stats = new GameStats();
              Opponent_game_stats.Read(iprot);
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == TType.Bool) {
              Is_event_finished = iprot.ReadBool();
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

    public void Write(TProtocol oprot, bool forceIsSet = false) {
      TStruct struc = new TStruct("ServiceRequestEncounterStatistics");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Event_id != null && (__isset.event_id || forceIsSet)) {
        field.Name = "event_id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Event_id);
        oprot.WriteFieldEnd();
      }
      if (Player_id != null && (__isset.player_id || forceIsSet)) {
        field.Name = "player_id";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Player_id);
        oprot.WriteFieldEnd();
      }
      if (Opponent_id != null && (__isset.opponent_id || forceIsSet)) {
        field.Name = "opponent_id";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Opponent_id);
        oprot.WriteFieldEnd();
      }
      if (__isset.is_winner || forceIsSet) {
        field.Name = "is_winner";
        field.Type = TType.Bool;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Is_winner);
        oprot.WriteFieldEnd();
      }
      if (__isset.player_team || forceIsSet) {
        field.Name = "player_team";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Player_team);
        oprot.WriteFieldEnd();
      }
      if (Player_card_ids != null && (__isset.player_card_ids || forceIsSet)) {
        field.Name = "player_card_ids";
        field.Type = TType.List;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new TList(TType.String, Player_card_ids.Count));
        foreach (string _iter6 in Player_card_ids)
        {
          oprot.WriteString(_iter6);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (Opponent_card_ids != null && (__isset.opponent_card_ids || forceIsSet)) {
        field.Name = "opponent_card_ids";
        field.Type = TType.List;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new TList(TType.String, Opponent_card_ids.Count));
        foreach (string _iter7 in Opponent_card_ids)
        {
          oprot.WriteString(_iter7);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (__isset.num_rounds || forceIsSet) {
        field.Name = "num_rounds";
        field.Type = TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Num_rounds);
        oprot.WriteFieldEnd();
      }
      if (__isset.abandoned || forceIsSet) {
        field.Name = "abandoned";
        field.Type = TType.Bool;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Abandoned);
        oprot.WriteFieldEnd();
      }
      if (Player_planeswalker_static_id != null && (__isset.player_planeswalker_static_id || forceIsSet)) {
        field.Name = "player_planeswalker_static_id";
        field.Type = TType.String;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Player_planeswalker_static_id);
        oprot.WriteFieldEnd();
      }
      if (Opponent_planeswalker_static_id != null && (__isset.opponent_planeswalker_static_id || forceIsSet)) {
        field.Name = "opponent_planeswalker_static_id";
        field.Type = TType.String;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Opponent_planeswalker_static_id);
        oprot.WriteFieldEnd();
      }
      if (__isset.player_planeswalker_level || forceIsSet) {
        field.Name = "player_planeswalker_level";
        field.Type = TType.I32;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Player_planeswalker_level);
        oprot.WriteFieldEnd();
      }
      if (__isset.opponent_planeswalker_level || forceIsSet) {
        field.Name = "opponent_planeswalker_level";
        field.Type = TType.I32;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Opponent_planeswalker_level);
        oprot.WriteFieldEnd();
      }
      if (__isset.player_tier || forceIsSet) {
        field.Name = "player_tier";
        field.Type = TType.I32;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Player_tier);
        oprot.WriteFieldEnd();
      }
      if (Player_game_stats != null && (__isset.player_game_stats || forceIsSet)) {
        field.Name = "player_game_stats";
        field.Type = TType.Struct;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        Player_game_stats.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Opponent_game_stats != null && (__isset.opponent_game_stats || forceIsSet)) {
        field.Name = "opponent_game_stats";
        field.Type = TType.Struct;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        Opponent_game_stats.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.is_event_finished || forceIsSet) {
        field.Name = "is_event_finished";
        field.Type = TType.Bool;
        field.ID = 17;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Is_event_finished);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ServiceRequestEncounterStatistics(");
      bool __first = true;
      if (Event_id != null && __isset.event_id) {
        if (!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Event_id: ");
        __sb.Append(Event_id);
      }
      if (Player_id != null && __isset.player_id) {
        if (!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Player_id: ");
        __sb.Append(Player_id);
      }
      if (Opponent_id != null && __isset.opponent_id) {
        if (!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Opponent_id: ");
        __sb.Append(Opponent_id);
      }
      if (__isset.is_winner) {
        if (!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Is_winner: ");
        __sb.Append(Is_winner);
      }
      if (__isset.player_team) {
        if (!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Player_team: ");
        __sb.Append(Player_team);
      }
      if (Player_card_ids != null && __isset.player_card_ids) {
        if (!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Player_card_ids: ");
        __sb.Append(string.Join(", ", Player_card_ids));
      }
      if (Opponent_card_ids != null && __isset.opponent_card_ids) {
        if (!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Opponent_card_ids: ");
        __sb.Append(string.Join(", ", Opponent_card_ids));
      }
      if (__isset.num_rounds) {
        if (!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Num_rounds: ");
        __sb.Append(Num_rounds);
      }
      if (__isset.abandoned) {
        if (!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Abandoned: ");
        __sb.Append(Abandoned);
      }
      if (Player_planeswalker_static_id != null && __isset.player_planeswalker_static_id) {
        if (!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Player_planeswalker_static_id: ");
        __sb.Append(Player_planeswalker_static_id);
      }
      if (Opponent_planeswalker_static_id != null && __isset.opponent_planeswalker_static_id) {
        if (!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Opponent_planeswalker_static_id: ");
        __sb.Append(Opponent_planeswalker_static_id);
      }
      if (__isset.player_planeswalker_level) {
        if (!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Player_planeswalker_level: ");
        __sb.Append(Player_planeswalker_level);
      }
      if (__isset.opponent_planeswalker_level) {
        if (!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Opponent_planeswalker_level: ");
        __sb.Append(Opponent_planeswalker_level);
      }
      if (__isset.player_tier) {
        if (!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Player_tier: ");
        __sb.Append(Player_tier);
      }
      if (Player_game_stats != null && __isset.player_game_stats) {
        if (!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Player_game_stats: ");
        __sb.Append(Player_game_stats);
      }
      if (Opponent_game_stats != null && __isset.opponent_game_stats) {
        if (!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Opponent_game_stats: ");
        __sb.Append(Opponent_game_stats);
      }
      if (__isset.is_event_finished) {
        if (!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Is_event_finished: ");
        __sb.Append(Is_event_finished);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
