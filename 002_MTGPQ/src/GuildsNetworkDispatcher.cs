using System;
using System.Collections;
using MTGPQ.Guilds;
using MTGPQ.Service;
using UnityEngine;

// The guild requests the guild views send, answered through callbacks: the answer on success, the status code on failure.
public static class GuildsNetworkDispatcher
{
    public static IEnumerator GetPlayerGuild(string accountId, Action<GetPlayerGuildResponse> onSuccess, Action<int> onFailure, bool otherPlayer)
    {
        Magic.Backend.Backend.ServerPromise<GetPlayerGuildResponse> promise = otherPlayer
            ? ApplicationContextProxy.Backend.GetPlayerGuildData(accountId)
            : ApplicationContextProxy.Backend.GetPlayerGuildData();
        return Wait(promise, onSuccess, onFailure);
    }

    public static IEnumerator GetGuildData(int guildId, Action<GetGuildDataResponse> onSuccess, Action<int> onFailure)
    {
        return Wait(ApplicationContextProxy.Backend.GetGuildData(guildId), onSuccess, onFailure);
    }

    private static IEnumerator Wait<T>(Magic.Backend.Backend.ServerPromise<T> promise, Action<T> onSuccess, Action<int> onFailure) where T : class
    {
        bool done = false;
        promise.AddFulfilled((T payload) =>
        {
            done = true;
            if (onSuccess != null)
            {
                onSuccess(payload);
            }
        });
        promise.AddFailed((ServiceRequestError reason) =>
        {
            done = true;
            if (reason.StatusCode != 404)
            {
                Debug.LogError(reason);
            }
            if (onFailure != null)
            {
                onFailure(reason.StatusCode);
            }
        });
        while (!done)
        {
            yield return null;
        }
    }
}
