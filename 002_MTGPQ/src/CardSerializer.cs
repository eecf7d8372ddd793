using System.Collections.Generic;
using System.IO;
using Lorrorio.Serialization.Export;
using MTGPQ;
using MTGPQ.Data;
using MTGPQ.Service;

public class CardSerializer
{
    public IEnumerator<ServiceRequestStatus> LoadEntityFromFileAsync(string cardId)
    {
        string path = ResourcePaths.Cards + cardId + ".bytes";
        CardDatabaseAsset asset = null;
        string error = null;

        try
        {
            asset = SerializationFrontEnd.Accept<CardDatabaseAsset>(path);
        }
        catch (IOException exception)
        {
            error = "Could not read card <" + cardId + ">: " + exception.Message;
        }

        if (error != null)
        {
            yield return ServiceRequestStatus.CreateError(error);
            yield break;
        }

        Entity entity = new Entity();
        entity.Id = cardId;
        entity.Components = new List<string>();
        AddComponents(entity, asset.Cards);
        AddComponents(entity, asset.Abilities);
        AddComponents(entity, asset.CardArts);
        AddComponents(entity, asset.Evergreens);
        AddComponents(entity, asset.Mana);
        AddComponents(entity, asset.Stats);

        yield return ServiceRequestStatus.CreateSuccess(entity);
    }

    private static void AddComponents<T>(Entity entity, List<T> components) where T : IComponent
    {
        if (components == null)
        {
            return;
        }

        for (int i = 0; i < components.Count; ++i)
        {
            ComponentManager.Instance.RegisterComponent(components[i]);
            entity.Components.Add(components[i].Id);
        }
    }
}
