namespace MTGPQ.Data
{
  [System.Serializable]
  public class PlaneswalkerData : Thrift.Protocol.TBase, IComponent, Thrift.Protocol.TAbstractBase
  {
    private string _id;
    private string _name;
    private SeriesType _series;
    private ManaData _mana;
    private CardArtData _art;
    private string _artMenu;
    private string _artGameScene;
    private string _backstoryKey;
    private bool _playable;
    private System.Collections.Generic.List<string> _dependencyAssets;

    public Isset __isset;

    public PlaneswalkerData()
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

    public SeriesType Series
    {
      get
      {
        return _series;
      }
      set
      {
        __isset.series = true;
        this._series = value;
      }
    }

    public ManaData Mana
    {
      get
      {
        return _mana;
      }
      set
      {
        __isset.mana = true;
        this._mana = value;
      }
    }

    public CardArtData Art
    {
      get
      {
        return _art;
      }
      set
      {
        __isset.art = true;
        this._art = value;
      }
    }

    public string ArtMenu
    {
      get
      {
        return _artMenu;
      }
      set
      {
        __isset.artMenu = true;
        this._artMenu = value;
      }
    }

    public string ArtGameScene
    {
      get
      {
        return _artGameScene;
      }
      set
      {
        __isset.artGameScene = true;
        this._artGameScene = value;
      }
    }

    public string BackstoryKey
    {
      get
      {
        return _backstoryKey;
      }
      set
      {
        __isset.backstoryKey = true;
        this._backstoryKey = value;
      }
    }

    public bool Playable
    {
      get
      {
        return _playable;
      }
      set
      {
        __isset.playable = true;
        this._playable = value;
      }
    }

    public System.Collections.Generic.List<string> DependencyAssets
    {
      get
      {
        return _dependencyAssets;
      }
      set
      {
        __isset.dependencyAssets = true;
        this._dependencyAssets = value;
      }
    }

    [System.Serializable]
    public struct Isset
    {
      public bool id;
      public bool name;
      public bool series;
      public bool mana;
      public bool art;
      public bool artMenu;
      public bool artGameScene;
      public bool backstoryKey;
      public bool playable;
      public bool dependencyAssets;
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
            if (field.Type == Thrift.Protocol.TType.I32) {
              Series = (SeriesType)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Mana = new ManaData();
              Mana.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Art = new CardArtData();
              Art.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.String) {
              ArtMenu = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.String) {
              ArtGameScene = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == Thrift.Protocol.TType.String) {
              BackstoryKey = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              Playable = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                DependencyAssets = new System.Collections.Generic.List<string>();
                Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  string _elem2;
                  _elem2 = iprot.ReadString();
                  DependencyAssets.Add(_elem2);
                }
                iprot.ReadListEnd();
              }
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("PlaneswalkerData");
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
      if (__isset.series || forceIsSet)
      {
        field.Name = "series";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Series);
        oprot.WriteFieldEnd();
      }
      if (Mana != null && (__isset.mana || forceIsSet))
      {
        field.Name = "mana";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        Mana.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Art != null && (__isset.art || forceIsSet))
      {
        field.Name = "art";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        Art.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ArtMenu != null && (__isset.artMenu || forceIsSet))
      {
        field.Name = "artMenu";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ArtMenu);
        oprot.WriteFieldEnd();
      }
      if (ArtGameScene != null && (__isset.artGameScene || forceIsSet))
      {
        field.Name = "artGameScene";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ArtGameScene);
        oprot.WriteFieldEnd();
      }
      if (BackstoryKey != null && (__isset.backstoryKey || forceIsSet))
      {
        field.Name = "backstoryKey";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(BackstoryKey);
        oprot.WriteFieldEnd();
      }
      if (__isset.playable || forceIsSet)
      {
        field.Name = "playable";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Playable);
        oprot.WriteFieldEnd();
      }
      if (DependencyAssets != null && (__isset.dependencyAssets || forceIsSet))
      {
        field.Name = "dependencyAssets";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.String, DependencyAssets.Count));
          foreach (string _iter3 in DependencyAssets)
          {
            oprot.WriteString(_iter3);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("PlaneswalkerData(");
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
      if (__isset.series) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Series: ");
        __sb.Append(Series);
      }
      if (Mana != null && __isset.mana) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Mana: ");
        __sb.Append(Mana== null ? "<null>" : Mana.ToString());
      }
      if (Art != null && __isset.art) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Art: ");
        __sb.Append(Art== null ? "<null>" : Art.ToString());
      }
      if (ArtMenu != null && __isset.artMenu) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ArtMenu: ");
        __sb.Append(ArtMenu);
      }
      if (ArtGameScene != null && __isset.artGameScene) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ArtGameScene: ");
        __sb.Append(ArtGameScene);
      }
      if (BackstoryKey != null && __isset.backstoryKey) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BackstoryKey: ");
        __sb.Append(BackstoryKey);
      }
      if (__isset.playable) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Playable: ");
        __sb.Append(Playable);
      }
      if (DependencyAssets != null && __isset.dependencyAssets) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DependencyAssets: ");
        __sb.Append(DependencyAssets);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
