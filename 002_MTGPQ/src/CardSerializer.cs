using System.Collections.Generic;
using System.IO;
using Lorrorio.Serialization.Export;
using MTGPQ;
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.Service;
using UnityEngine;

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

    // A battle card built from the card's data file; null (with an error in the log) when there is no such file
    public static Card CreateCardFromFile(string cardId)
    {
        IEnumerator<ServiceRequestStatus> load = new CardSerializer().LoadEntityFromFileAsync(cardId);
        load.MoveNext();
        if (load.Current.State != ServiceRequestStatusState.Success)
        {
            Debug.LogError("[CardSerializer] " + load.Current.Error);
            return null;
        }
        return CardFactory.CreateCard(load.Current.Payload as Entity, true);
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
