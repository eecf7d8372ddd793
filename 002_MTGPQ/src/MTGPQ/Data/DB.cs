using System;
using System.Collections.Generic;
using System.Text;
using Thrift.Protocol;

namespace MTGPQ.Data
{
  /// <summary>
  /// A database file: its entities and the components they hold
  /// </summary>
  [Serializable]
  public class DB : TBase
  {
    private List<Entity> _entities;
    private Components _components;

    public List<Entity> Entities
    {
      get
      {
        return _entities;
      }
      set
      {
        __isset.entities = true;
        this._entities = value;
      }
    }

    public Components Components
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
      public bool entities;
      public bool components;
    }

    /// <summary>
    /// Makes the database usable: by their ids, its components go into the ComponentManager, where its entities find them
    /// (the components are not frozen here: makeImmutable changes nothing)
    /// </summary>
    public void Init(bool makeImmutable = false, bool createReferencesByName = true)
    {
      if (Entities == null)
      {
        Entities = new List<Entity>();
      }
      if (Components == null)
      {
        Components = new Components();
      }
      if (createReferencesByName)
      {
        foreach (IComponent component in Components.GetAll())
        {
          ComponentManager.Instance.RegisterComponent(component);
        }
      }
    }

    /// <summary>
    /// Adds an entity with its components
    /// </summary>
    public void AddEntity(Entity entity)
    {
      Entities.Add(entity);
      if (entity.Components != null)
      {
        foreach (string componentId in entity.Components)
        {
          IComponent component = ComponentManager.Instance.GetComponent(componentId);
          if (component != null)
          {
            Components.Add(component);
          }
        }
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
            if (field.Type == TType.List) {
              {
                Entities = new List<Entity>();
                TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  Entity _elem2 = new Entity();
                  _elem2.Read(iprot);
                  Entities.Add(_elem2);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              Components = new Components();
              Components.Read(iprot);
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
      TStruct struc = new TStruct("DB");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Entities != null && __isset.entities) {
        field.Name = "entities";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Entities.Count));
          foreach (Entity _iter3 in Entities)
          {
            _iter3.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Components != null && __isset.components) {
        field.Name = "components";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Components.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("DB(");
      __sb.Append("Entities: ");
      __sb.Append(Entities == null ? 0 : Entities.Count);
      __sb.Append(", Components: ");
      __sb.Append(Components);
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
