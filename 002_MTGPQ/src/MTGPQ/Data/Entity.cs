using System;
using System.Collections.Generic;
using System.Text;
using Thrift.Protocol;

namespace MTGPQ.Data
{
  /// <summary>
  /// A thing of the game data: an id, a name, tags, and the ids of its components (kept in the ComponentManager)
  /// </summary>
  [Serializable]
  public class Entity : TBase
  {
    private string _id;
    private string _name;
    private List<string> _tags;
    private List<string> _components;

    public Entity()
    {
    }

    public Entity(Guid id)
    {
      Id = id.ToString();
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

    public List<string> Tags
    {
      get
      {
        return _tags;
      }
      set
      {
        __isset.tags = true;
        this._tags = value;
      }
    }

    public List<string> Components
    {
      get
      {
        return _components;
      }
      set
      {
        __isset.components = true;
        this._components = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool name;
      public bool tags;
      public bool components;
    }

    public T GetComponent<T>() where T : IComponent
    {
      if (Components != null)
      {
        for (int i = 0; i < Components.Count; i++)
        {
          IComponent component = ComponentManager.Instance.GetComponent(Components[i]);
          if (component is T)
          {
            return (T)component;
          }
        }
      }
      return default(T);
    }

    public T AddComponent<T>() where T : class, IComponent, new()
    {
      T component = new T();
      AddComponent(component);
      return component;
    }

    public void AddComponent(IComponent component, bool bAllowSameType = false)
    {
      if (Components == null)
      {
        Components = new List<string>();
      }
      if (!bAllowSameType)
      {
        Components.RemoveAll(id => { IComponent other = ComponentManager.Instance.GetComponent(id); return other != null && other.GetType() == component.GetType(); });
      }
      ComponentManager.Instance.RegisterComponent(component);
      if (!Components.Contains(component.Id))
      {
        Components.Add(component.Id);
      }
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
            if (field.Type == TType.String) {
              Name = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.List) {
              Tags = ReadStringList(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.List) {
              Components = ReadStringList(iprot);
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

    private static List<string> ReadStringList(TProtocol iprot)
    {
      List<string> list = new List<string>();
      TList _list = iprot.ReadListBegin();
      for (int _i = 0; _i < _list.Count; ++_i)
      {
        list.Add(iprot.ReadString());
      }
      iprot.ReadListEnd();
      return list;
    }

    private static void WriteStringList(TProtocol oprot, List<string> list)
    {
      oprot.WriteListBegin(new TList(TType.String, list.Count));
      foreach (string _iter in list)
      {
        oprot.WriteString(_iter);
      }
      oprot.WriteListEnd();
    }

    public void Write(TProtocol oprot, bool forceIsSet = false)
    {
      TStruct struc = new TStruct("Entity");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Id != null && __isset.id) {
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      if (Name != null && __isset.name) {
        field.Name = "name";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Name);
        oprot.WriteFieldEnd();
      }
      if (Tags != null && __isset.tags) {
        field.Name = "tags";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        WriteStringList(oprot, Tags);
        oprot.WriteFieldEnd();
      }
      if (Components != null && __isset.components) {
        field.Name = "components";
        field.Type = TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        WriteStringList(oprot, Components);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("Entity(");
      __sb.Append("Id: ");
      __sb.Append(Id);
      __sb.Append(", Name: ");
      __sb.Append(Name);
      __sb.Append(", Tags: ");
      __sb.Append(Tags == null ? "null" : string.Join(",", Tags));
      __sb.Append(", Components: ");
      __sb.Append(Components == null ? "null" : string.Join(",", Components));
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
