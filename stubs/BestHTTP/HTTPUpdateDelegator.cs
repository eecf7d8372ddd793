// BestHTTP replacement: hidden engine object whose Update hands finished requests to their callbacks on the main thread.
using System;
using System.Collections.Concurrent;
using UnityEngine;

namespace BestHTTP
{
    internal class HTTPUpdateDelegator : MonoBehaviour
    {
        private static readonly ConcurrentQueue<HTTPRequest> s_finished = new ConcurrentQueue<HTTPRequest>();
        private static HTTPUpdateDelegator s_instance;

        internal static void EnsureCreated()
        {
            if (s_instance != null) return;
            GameObject go = new GameObject("HTTP Update Delegator");
            go.hideFlags = HideFlags.HideAndDontSave;
            UnityEngine.Object.DontDestroyOnLoad(go);
            s_instance = go.AddComponent<HTTPUpdateDelegator>();
        }

        internal static void Enqueue(HTTPRequest request)
        {
            s_finished.Enqueue(request);
        }

        private void Update()
        {
            HTTPRequest request;
            while (s_finished.TryDequeue(out request))
            {
                if (request.Callback == null) continue;
                try
                {
                    request.Callback(request, request.Response);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }
    }
}
